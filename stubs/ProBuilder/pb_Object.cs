// Stand-in for ProBuilder's pb_Object component: only Verify, which has no mesh to rebuild here.
using UnityEngine;

public class pb_Object : MonoBehaviour
{
	public void Verify() { }
}
