/*
 * Holds the renderer references for one player model and switches which of them are shown.
 * createLook fills in materials and meshes from a model definition, and the role methods turn
 * parts on or off for a given role. refreshModel is called from PlayerGOholder.Update, one model
 * per frame during a match, and chooses between the detailed and low-poly sets by camera distance.
 * isLowPoly and role are the shared state between these calls: refreshModel reads the stored role
 * to rebuild the same role in the other detail level, so a role method must run first for the
 * refresh to show the intended parts.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Switches each player between detailed, low-poly and low-end-device meshes, and applies the look
/// from a model definition.
/// </summary>
public class PlayerRenderer : MonoBehaviour {
	/// <summary>
	/// Set for every pooled player by PlayerGOholder.setModelLODFromQualitySettings. With
	/// LODdistance 30, a camera 40 units away gives the low-poly set; at exactly 30 the detailed
	/// set stays, because the test is strictly greater than.
	/// </summary>
	public float LODdistance;
	public SkinnedMeshRenderer face;
	public SkinnedMeshRenderer upperBody;
	public SkinnedMeshRenderer lowerBody;
	public SkinnedMeshRenderer rightArm;
	public SkinnedMeshRenderer leftArm;
	public SkinnedMeshRenderer legPads;
	public Renderer shoes;
	public Renderer bat;
	public Renderer helmet;
	public Renderer hair;
    public Renderer faceLowPoly;
	public SkinnedMeshRenderer gloves;
	public GameObject teeth;
    public GameObject demoBallInHand;
    public SkinnedMeshRenderer allClothingLow_Batsman;
    public SkinnedMeshRenderer allBodyPartsLow_Batsman;
    public SkinnedMeshRenderer allClothingLow_Bowler;
    public SkinnedMeshRenderer allBodyPartsLow_Bowler;
    /// <summary>
    /// Only written on high-end builds, so on low-end builds it keeps whatever value it had before.
    /// </summary>
    public ModelDefination currentDefination;
    public TextMesh playerNameTextMesh;
    public TextMesh playerNumberTextMesh;
    public GameObject LowEndDevices_Batsman;
    public GameObject LowEndDevices_Bowler;
    public GameObject LowEndDevices_Keeper;
    /// <summary>
    /// True after createLowPoly and false after the high-end path of createHighPolyRole.
    /// refreshModel uses it to pick which face to test for visibility and to skip a swap that is
    /// already in place.
    /// </summary>
    public bool isLowPoly = false;
    /// <summary>
    /// Last role applied by any role method. Before the first one runs it is null, which matches no
    /// case in the switches, so only the parts set outside the switches change.
    /// </summary>
    public string role;
    static Dictionary<string, int> dc;
    static Dictionary<string, int> dd;
    static Dictionary<string, int> de;
    /// <summary>
    /// High-end builds get per-part materials, meshes and face blend shapes. Low-end builds only
    /// get the single low-end material and leave currentDefination unchanged.
    /// </summary>
    public void createLook(ModelDefination playerModelDefination)
	{
        
        if (CustomBuildSettings.isForHighEndDevices)
        {
            currentDefination = playerModelDefination;
            face.material = playerModelDefination.FaceMaterial;
            upperBody.material = playerModelDefination.UpperBodyMaterial;
            lowerBody.material = playerModelDefination.LowerBodyMaterial;
            rightArm.material = playerModelDefination.RightArmMaterial;
            leftArm.material = playerModelDefination.LeftArmMaterial;
            shoes.material = playerModelDefination.ShoeMaterial;
            legPads.material = playerModelDefination.LegPadMaterial;
            bat.material = playerModelDefination.BatMaterial;
            helmet.material = playerModelDefination.HelmetMaterial;
            hair.material = playerModelDefination.HairMaterial;
            // Gloves and the low-poly clothing reuse the lower body material; the low-poly body
            // parts reuse the left arm material.
            gloves.material = playerModelDefination.LowerBodyMaterial;


            face.sharedMesh = playerModelDefination.FaceMesh;
            upperBody.sharedMesh = playerModelDefination.UpperBodyMesh;
            lowerBody.sharedMesh = playerModelDefination.LowerBodyMesh;
            rightArm.sharedMesh = playerModelDefination.RightArm;
            leftArm.sharedMesh = playerModelDefination.LeftArm;
            legPads.sharedMesh = playerModelDefination.LegPadMesh;
            bat.GetComponent<MeshFilter>().mesh = playerModelDefination.BatMesh;
            hair.GetComponent<MeshFilter>().mesh = playerModelDefination.Hair;
            allClothingLow_Batsman.material = playerModelDefination.LowerBodyMaterial;
            allBodyPartsLow_Batsman.material = playerModelDefination.LeftArmMaterial;
            allClothingLow_Bowler.material = playerModelDefination.LowerBodyMaterial;
            allBodyPartsLow_Bowler.material = playerModelDefination.LeftArmMaterial;
            faceLowPoly.material = playerModelDefination.FaceMaterial;

            // Blend shape i of the face takes the definition's i-th value, so their order must
            // match the face mesh.
            for (int i = 0; i < playerModelDefination.blendshapes.Length; i++)
            {
                face.SetBlendShapeWeight(i, playerModelDefination.blendshapes[i].value);
            }
        }
        else
        {
            // All three low-end bodies get the same material, so whichever one a later role call
            // activates already shows this player's look.
            LowEndDevices_Batsman.GetComponent<Renderer>().material = playerModelDefination.LowEndDevices_Material;
            LowEndDevices_Bowler.GetComponent<Renderer>().material = playerModelDefination.LowEndDevices_Material;
            LowEndDevices_Keeper.GetComponent<Renderer>().material = playerModelDefination.LowEndDevices_Material;
        }
	}

    /// <summary>
    /// A role outside the listed cases leaves bat, helmet, pads, hair and gloves as they were.
    /// </summary>
    public void createHighPolyRole(string role)
    {
        // Every role rebuild hides the demo ball, so showDemoBallInHand must be called after the
        // role is set for the ball to appear.
        hideDemoBallInHand();
        if (CustomBuildSettings.isForHighEndDevices)
        {
            isLowPoly = false;
            // Turns off the low-poly meshes and face first, so the two sets are never shown
            // together after a switch back from low poly.
            hideLowPoly();
            // Teeth are turned off by createLowPoly, so they are turned back on here.
            teeth.SetActive(true);
            upperBody.gameObject.SetActive(true);
            lowerBody.gameObject.SetActive(true);
            rightArm.gameObject.SetActive(true);
            leftArm.gameObject.SetActive(true);
            shoes.gameObject.SetActive(true);
            face.gameObject.SetActive(true);
            // Stored before the switch so refreshModel can rebuild this same role later.
            this.role = role;
            switch (role)
            {
                case PlayerRole.Batsman:
                    bat.gameObject.SetActive(true);
                    helmet.gameObject.SetActive(true);
                    legPads.gameObject.SetActive(true);
                    hair.gameObject.SetActive(false);
                    gloves.gameObject.SetActive(true);
                    break;
                case PlayerRole.Bowler: //bowler
                    bat.gameObject.SetActive(false);
                    helmet.gameObject.SetActive(false);
                    legPads.gameObject.SetActive(false);
                    hair.gameObject.SetActive(true);
                    gloves.gameObject.SetActive(false);
                    break;
                case PlayerRole.wicketkeeper:
                    bat.gameObject.SetActive(false);
                    helmet.gameObject.SetActive(true);
                    legPads.gameObject.SetActive(true);
                    hair.gameObject.SetActive(false);
                    gloves.gameObject.SetActive(true);

                    break;
                case PlayerRole.Runner:
                    bat.gameObject.SetActive(true);
                    helmet.gameObject.SetActive(true);
                    legPads.gameObject.SetActive(true);
                    hair.gameObject.SetActive(true);
                    gloves.gameObject.SetActive(true);

                    break;
                case PlayerRole.fielder:
                    bat.gameObject.SetActive(false);
                    helmet.gameObject.SetActive(false);
                    legPads.gameObject.SetActive(false);
                    hair.gameObject.SetActive(true);
                    gloves.gameObject.SetActive(false);

                    break;
                case PlayerRole.unAssigned:
                    bat.gameObject.SetActive(false);
                    helmet.gameObject.SetActive(false);
                    legPads.gameObject.SetActive(false);
                    hair.gameObject.SetActive(true);
                    gloves.gameObject.SetActive(false);
                    break;
            }
        }
        else
            createLowEndDevicesRole(role);


    }
    /// <summary>
    /// Runner shares the batsman body, and fielder and unAssigned share the bowler body.
    /// </summary>
    public void createLowEndDevicesRole(string role)
    {
        // Stored so refreshModel, which calls createHighPolyRole on low-end builds, can re-apply
        // the same role each time.
        this.role = role;
        switch (role)
        {
            case PlayerRole.Runner:
            case PlayerRole.Batsman:
                LowEndDevices_Batsman.SetActive(true);
                LowEndDevices_Keeper.SetActive(false);
                LowEndDevices_Bowler.SetActive(false);
                // The bat is the only detailed part toggled on low-end builds; the low-end body
                // objects carry the rest of the look.
                bat.gameObject.SetActive(true);

                break;
            case PlayerRole.Bowler:
            case PlayerRole.fielder:
            case PlayerRole.unAssigned:

                LowEndDevices_Batsman.SetActive(false);
                LowEndDevices_Keeper.SetActive(false);
                LowEndDevices_Bowler.SetActive(true);
                bat.gameObject.SetActive(false);

                break;
            case PlayerRole.wicketkeeper:

                LowEndDevices_Batsman.SetActive(false);
                LowEndDevices_Keeper.SetActive(true);
                LowEndDevices_Bowler.SetActive(false);
                bat.gameObject.SetActive(false);

                break;
        }
    }
    /// <summary>
    /// Called by PlayerGOholder.resetPlayerPositions when models are parked. It goes through
    /// createLook, so the same build branch applies and low-end builds only change the low-end
    /// material.
    /// </summary>
    public void deRefrenceLook()
    {
        createLook(AllModelDefinations.amd.deRefrencedDefination);
    }
    /// <summary>
    /// High-end: swaps only while the face in use is on screen, by camera distance against LODdistance,
    /// and only when the current state differs. Low-end builds re-apply the role on every call.
    /// </summary>
    public void refreshModel()
    {
        if (CustomBuildSettings.isForHighEndDevices)
        {
            // Renderer.isVisible is true while any camera renders the object, so a player off
            // screen keeps its current mesh set until it is seen again.
            if ((isLowPoly ? faceLowPoly : face).isVisible)
            {
                // For example, with LODdistance 25, a player 30 units from the main camera
                // switches to low poly, and 20 units switches back to detailed.
                if (Vector3.Distance(CamManager.cm.currentMainCamera.transform.position, transform.position) > LODdistance)
                {
                    if (!isLowPoly)
                        createLowPoly(role);
                }
                else
                {
                    MyDebug.log("distance is for High poly", this);
                    if (isLowPoly)
                        createHighPolyRole(role);
                }
            }
        }
        else
            createHighPolyRole(role);
    }
    /// <summary>
    /// Bat, helmet and hair are used by both the detailed and the low-poly sets, so they are hidden
    /// here and then re-enabled by createLowPoly according to role.
    /// </summary>
    private void hideHighPoly()
    {
        upperBody.gameObject.SetActive(false);
        lowerBody.gameObject.SetActive(false);
        rightArm.gameObject.SetActive(false);
        leftArm.gameObject.SetActive(false);
        shoes.gameObject.SetActive(false);
        face.gameObject.SetActive(false);
        bat.gameObject.SetActive(false);
        helmet.gameObject.SetActive(false);
        gloves.gameObject.SetActive(false);
        legPads.gameObject.SetActive(false);
        hair.gameObject.SetActive(false);
    }
    /// <summary>
    /// Only reached from refreshModel on high-end builds. Hiding the detailed parts must come
    /// before the role switch, because the switch turns the shared bat, helmet and hair back on.
    /// </summary>
    void createLowPoly(string role)
    {
        hideDemoBallInHand();
        hideHighPoly();
			isLowPoly=true;
			// Shadow receiving is turned off for the shared accessories and the low meshes; the
			// detailed path in createHighPolyRole does not turn it back on.
			bat.receiveShadows=false;
			helmet.receiveShadows=false;
		    hair.receiveShadows=false;
        allClothingLow_Batsman.receiveShadows = false;
        allBodyPartsLow_Batsman.receiveShadows = false;
        allClothingLow_Bowler.receiveShadows = false;
        allBodyPartsLow_Bowler.receiveShadows = false;
        faceLowPoly.gameObject.SetActive(true);
        // Teeth belong to the detailed face and are hidden while the low-poly face is shown.
        teeth.SetActive(false);
        this.role = role;
        // Here unAssigned uses the batsman low mesh with bat and helmet, while the detailed path
        // treats it like a fielder.
        switch (role)
        {
            case PlayerRole.Runner:
            case PlayerRole.Batsman:
            case PlayerRole.unAssigned:
                bat.gameObject.SetActive(true);
                helmet.gameObject.SetActive(true);
                hair.gameObject.SetActive(false);
                allClothingLow_Batsman.gameObject.SetActive(true);
                allBodyPartsLow_Batsman.gameObject.SetActive(true);
                allClothingLow_Bowler.gameObject.SetActive(false);
                allBodyPartsLow_Bowler.gameObject.SetActive(false);
                break;
            // The keeper reuses the batsman low meshes but without the bat.
            case PlayerRole.wicketkeeper:
                bat.gameObject.SetActive(false);
                helmet.gameObject.SetActive(true);
                hair.gameObject.SetActive(false);
                allClothingLow_Batsman.gameObject.SetActive(true);
                allBodyPartsLow_Batsman.gameObject.SetActive(true);
                allClothingLow_Bowler.gameObject.SetActive(false);
                allBodyPartsLow_Bowler.gameObject.SetActive(false);
                break;
            case PlayerRole.fielder:
            case PlayerRole.Bowler:
                bat.gameObject.SetActive(false);
                helmet.gameObject.SetActive(false);
                hair.gameObject.SetActive(true);
                allClothingLow_Bowler.gameObject.SetActive(true);
                allBodyPartsLow_Bowler.gameObject.SetActive(true);
                allClothingLow_Batsman.gameObject.SetActive(false);
                allBodyPartsLow_Batsman.gameObject.SetActive(false);
                break;
        }
    }
    /// <summary>
    /// Hides every low-poly mesh and the low-poly face, leaving the shared bat, helmet and hair for
    /// the caller to set.
    /// </summary>
    void hideLowPoly()
    {
        allClothingLow_Batsman.gameObject.SetActive(false);
        allBodyPartsLow_Batsman.gameObject.SetActive(false);
        allClothingLow_Bowler.gameObject.SetActive(false);
        allBodyPartsLow_Bowler.gameObject.SetActive(false);
        faceLowPoly.gameObject.SetActive(false);
    }
    /// <summary>
    /// Every role method hides the ball again, so this has to be called after the role has been
    /// applied.
    /// </summary>
    public void showDemoBallInHand()
    {
        demoBallInHand.SetActive(true);
    }
    /// <summary>
    /// PlayerGOholder.hideDemoBallInHand calls this for every pooled player on both sides.
    /// </summary>
    public void hideDemoBallInHand()
    {
        demoBallInHand.SetActive(false);
    }
}
