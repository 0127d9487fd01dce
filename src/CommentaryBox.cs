using UnityEngine;

/// <summary>
/// Only gives other scripts a static handle; it has no behaviour of its own.
/// </summary>
public class CommentaryBox : MonoBehaviour
{
		public	static	CommentaryBox	instance;

		void Awake ()
		{
				instance = this;		
		}

		void Start ()
		{
		}
	
		// Update is called once per frame
		void Update ()
		{
				
		}



}
