using UnityEngine;

 
public class CamViewportAdjustToAspect : MonoBehaviour
{
	
    // This script adjusts a camera viewport to match a target aspect ratio.
    // The Scene view in the editor can be used to compare different aspect ratios.
    // Make sure that this script is inserted into the top most parent of the camera,
    // to make sure that all rotation and position values of this HeirarchyTransform are 0.
     
    private Camera cam;
	public Camera CompleteCoverageCamera;

	private float aspectRatio;
	//16:9 Aspect Ratio
	private float aspectRatio1 = 16f/9f;
	private Rect ARRect1 = new Rect(0, 0, 1, 1);

	//4:3 Aspect Ratio
	private float aspectRatio2 = 4f/3f;
	private Rect ARRect2 = new Rect(0, 0.1f, 1, 0.8f);
  
    public void Awake()
    {
        cam = GetComponent<Camera>();
    }
     
    public void Start()
    {
		//Calculate the aspect ratio for the Input Driver perspective projection.
		aspectRatio = ( (float)CompleteCoverageCamera.pixelWidth ) / ( (float)CompleteCoverageCamera.pixelHeight );
   
		//Interpolate a new Rect that sets the camera to the target Aspect Ratio
		cam.rect = new Rect(
			0,
			MyMath.LerpUnclamped(
				0 /* ARRect1.y */ , 
				ARRect2.y, 
				1 - MyMath.InverseLerpUnclamped(aspectRatio2, aspectRatio1, aspectRatio)),
			1 /* ARRect1.width */, 
			MyMath.LerpUnclamped(
				ARRect2.height, 
				1 /* ARRect1.height */ , 
				MyMath.InverseLerpUnclamped(aspectRatio2, aspectRatio1, aspectRatio) ));
    }

    void Update()
    {
    }

}
