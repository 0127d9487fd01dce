/*
 * Names a group of field positions gathered from its children on Awake and logs when the group is
 * enabled or disabled.
 */
using UnityEngine;

public class FieldArrangement : MonoBehaviour {

    public string arrangementName;
	public FieldPosition[] fieldPositions;
	

	void Awake()
	{
		fieldPositions = GetComponentsInChildren<FieldPosition>();
		// Nine positions are expected; any other count is only logged and the array is kept as
		// found.
		if (fieldPositions.Length!=9){
			MyDebug.log("<color=red> Incorrect NO. Of FieldPositions in Array </color>",this);
		}
	}
	
	
	void OnEnable(){
        MyDebug.log("Arrangement Enabled  :: " + arrangementName, this);
    }

    void OnDisable(){

        MyDebug.log("Arrangement Dissabled  :: " + arrangementName, this);

    }
}
