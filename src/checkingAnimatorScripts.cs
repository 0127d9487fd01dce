/*
 * Declares an empty StateMachineBehaviour, so adding it to animator states adds no callbacks.
 */
using UnityEngine;
using UnityEngine.UI;

public class checkingAnimatorScripts : StateMachineBehaviour
{
}
