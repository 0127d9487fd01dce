using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The bar that drops down before each ball with the batsmen's and bowler's figures on one line
/// and the last ball's speed on the other.
/// </summary>
public class DropBar : MonoBehaviour {

	public Animator animator;
	public Text line1;
	public Text line2;

	public void setText (string line1Text, string line2Text) {
		line1.text = line1Text;
		line2.text = line2Text;
	}
}
