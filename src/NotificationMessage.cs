/*
 * Shows one notification at a time. ComeAndShow sets the text and fires the "Comming" trigger, and
 * three seconds later a coroutine fires "Going"; calls made in the meantime are dropped.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class NotificationMessage : MonoBehaviour
{
		public Animator animator;
		public static NotificationMessage nm;
		public Text messageText;

		bool messageShowing = false;

		public void Awake()
		{
				// The first instance becomes the static nm; a later one removes only this
				// component, not its GameObject.
				if (nm != null)
				{
						if (nm != this)
						{
								DestroyImmediate(this);
						}
						else
						{
								Debug.Log("AwakeCalledAgain");
						}
				}
				else
				{
						nm = this;
						animator = GetComponentInChildren<Animator>();
						messageText = GetComponentInChildren<Text>();
				}
		}

		public void ComeAndShow (string message)
		{
				if (messageShowing) {
						return;
				}

				messageShowing = true;
				messageText.text = message;
				animator.SetTrigger ("Comming");

				StartCoroutine (Going ());
		}

		IEnumerator Going ()
		{
				yield return new WaitForSeconds (3f);

				animator.SetTrigger ("Going");
				messageShowing = false;

		}
}
