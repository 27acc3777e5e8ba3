/*
 * Switches the scene camera between a free overview and six close viewpoints, and keeps one static
 * instance that other scripts reach through Instance. A view key picks a case in OnBtnClicked. The
 * key comes from Start, from the name of a tapped object, or from a double tap on "Plane_demo".
 * For a close view, the case moves the orbit target and places the camera. Every case sets
 * distance, yaw and pitch limits and passes them to tbOrbit.ResetDistanceYawPitchInfo.
 * ShowOrHideCameraModel keeps every viewpoint marker and model visible except the active one.
 * Instance is null until Awake has run.
 */
using UnityEngine;

public class CameraCtrl : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so a later Awake on another CameraCtrl overwrites it.
    /// </summary>
    private static CameraCtrl instance;

    /// <summary>
    /// Moved and turned directly when a close view is chosen; UIGameChangeCameraView also reads it
    /// to project world points onto the screen.
    /// </summary>
    public Camera gameCamera;
    /// <summary>
    /// Its target position is moved for every view, and the component is switched off while the
    /// camera transform is set directly, then back on.
    /// </summary>
    public TBOrbit tbOrbit;
    /// <summary>
    /// Deactivated before the camera is repositioned and reactivated right after it, in each
    /// close-view case.
    /// </summary>
    public GameObject fingerGesturesGO;

    /// <summary>
    /// Index i serves key "btnCam(i+1)": the element's position becomes the camera position and its
    /// child at index 0 gives the orbit target, so each element is expected to have a child.
    /// </summary>
    public Transform[] cameraViewPosArr;
    /// <summary>
    /// Parallel to cameraViewPosArr; ShowOrHideCameraModel does nothing unless both arrays have the
    /// same nonzero length.
    /// </summary>
    public Transform[] cameraViewModelArr;

    #region Camera View Limit
    /// <summary>
    /// Every case overwrites all of these limit fields before passing them to
    /// ResetDistanceYawPitchInfo, so the initial values below matter only before the first view
    /// switch.
    /// </summary>
    float minDistance;
    float maxDistance;
    float iniDistance;
    float minYaw = -75f, maxYaw = 75f;
    bool clampYawAngleEnable = false;
    float iniYaw = 0;
    bool clampPitchAngleEnable = true;
    float minPitch = 30f, maxPitch = 88f;
    float iniPitch = 50;

    /// <summary>
    /// True only after the home view, false after any close view; a btnCam key ignored by its
    /// length guard leaves it unchanged.
    /// </summary>
    [HideInInspector]
    public bool isGlobalOrLocalView = true;
    #endregion
    /// <summary>
    /// Returns null if read before this component's Awake.
    /// </summary>
    public static CameraCtrl Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// Registers the instance in Awake, which runs before any Start, so UIGame.GetCameraCtrl and
    /// UIGameChangeCameraView.Start find it.
    /// </summary>
    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Enters the home overview when the scene starts.
    /// </summary>
    void Start()
    {
        OnBtnClicked("btnHome");
    }

    void Update()
    {

    }


    /// <summary>
    /// The tapped object's name is used directly as a view key, so only objects named exactly like
    /// a case react; any other name falls through the switch with no effect.
    /// </summary>
    void OnTap(TapGesture gesture)
    {
        if (gesture.Selection != null)
        {
            OnBtnClicked(gesture.Selection.name);
        }
    }

    /// <summary>
    /// A double tap only acts on the object named "Plane_demo", returning to the home overview from
    /// any view.
    /// </summary>
    void OnDoubleTap(TapGesture gesture)
    {
        if (gesture.Selection != null)
        {
            if (gesture.Selection.name == "Plane_demo")
            {
                OnBtnClicked("btnHome");
            }
        }
    }

    /// <summary>
    /// Unknown keys match no case and change nothing, and "btnCamN" does nothing unless
    /// cameraViewPosArr has at least N entries.
    /// </summary>
    void OnBtnClicked(string btnName)
    {
        switch (btnName)
        {
            // The home view moves the orbit target to world (0,1,0) but does not set the camera
            // transform itself.
            case "btnHome":
                {
                    isGlobalOrLocalView = true;
                    tbOrbit.target.position = Vector3.up;
                    fingerGesturesGO.SetActive(true);
                    tbOrbit.enabled = true;

                    // Distance runs 1 to 30 starting at 25; pitch is clamped to 30–88 starting at
                    // 35; yaw clamping is off, and the initial yaw of 150 lies outside the -75..75
                    // range.
                    minDistance = 1.0f;
                    maxDistance = 30.0f;
                    iniDistance = 25.0f;
                    minYaw = -75f; maxYaw = 75f;
                    clampYawAngleEnable = false;
                    iniYaw = 150;
                    clampPitchAngleEnable = true;
                    minPitch = 30f; maxPitch = 88f;
                    iniPitch = 35;

                    // Show cameraView ModelArr
                    ShowOrHideCameraModel(-1);

                    // ShowOrHideCameraModel(-1), called just before this, matches no index, so
                    // every viewpoint marker and model is left visible.
                    tbOrbit.ResetDistanceYawPitchInfo(isGlobalOrLocalView,
                        minDistance,
                        maxDistance,
                        iniDistance,
                        clampYawAngleEnable,
                        minYaw,
                        maxYaw,
                        iniYaw,
                        clampPitchAngleEnable,
                        minPitch,
                        maxPitch,
                        iniPitch);
                }

                break;
            // Order matters here: the target is taken from the viewpoint's child first, then
            // gestures and orbit are switched off, the camera is placed and turned, and only then
            // are both switched back on.
            case "btnCam1":
                // The length check keeps index 0 in range; with an empty array the key is ignored.
                if (cameraViewPosArr.Length > 0)
                {
                    isGlobalOrLocalView = false;
                    tbOrbit.target.position = cameraViewPosArr[0].GetChild(0).position;
                    fingerGesturesGO.SetActive(false);
                    tbOrbit.enabled = false;
                    gameCamera.transform.position = cameraViewPosArr[0].position;
                    // Turns the camera toward world point (0,1,0), the same point the home view
                    // uses as its orbit target.
                    gameCamera.transform.LookAt(Vector3.up);
                    fingerGesturesGO.SetActive(true);
                    tbOrbit.enabled = true;

                    // Close-range limits: distance 0.5–3 starting at 1, yaw clamped to 45–135
                    // starting at 89, pitch clamped to -45..45 starting level at 0.
                    minDistance = 0.5f;
                    maxDistance = 3.0f;
                    iniDistance = 1.0f;
                    minYaw = 45f; maxYaw = 135f;
                    clampYawAngleEnable = true;
                    iniYaw = 89;
                    clampPitchAngleEnable = true;
                    minPitch = -45f; maxPitch = 45f;
                    iniPitch = 0;

                    // Show cameraView ModelArr
                    ShowOrHideCameraModel(0);

                    tbOrbit.ResetDistanceYawPitchInfo(isGlobalOrLocalView,
                        minDistance,
                        maxDistance,
                        iniDistance,
                        clampYawAngleEnable,
                        minYaw,
                        maxYaw,
                        iniYaw,
                        clampPitchAngleEnable,
                        minPitch,
                        maxPitch,
                        iniPitch);
                }
                break;
            // Same sequence as btnCam1 on index 1, with a shorter maximum distance of 2.1 and yaw
            // clamped to -45..45 starting at 0.
            case "btnCam2":
                if (cameraViewPosArr.Length > 1)
                {
                    isGlobalOrLocalView = false;
                    tbOrbit.target.position = cameraViewPosArr[1].GetChild(0).position;
                    fingerGesturesGO.SetActive(false);
                    tbOrbit.enabled = false;
                    gameCamera.transform.position = cameraViewPosArr[1].position;
                    gameCamera.transform.LookAt(Vector3.up);
                    fingerGesturesGO.SetActive(true);
                    tbOrbit.enabled = true;

                    minDistance = 0.5f;
                    maxDistance = 2.1f;
                    iniDistance = 1.0f;
                    minYaw = -45f; maxYaw = 45f;
                    clampYawAngleEnable = true;
                    iniYaw = 0;
                    clampPitchAngleEnable = true;
                    minPitch = -45f; maxPitch = 45f;
                    iniPitch = 0;

                    // Show cameraView ModelArr
                    ShowOrHideCameraModel(1);

                    tbOrbit.ResetDistanceYawPitchInfo(isGlobalOrLocalView,
                        minDistance,
                        maxDistance,
                        iniDistance,
                        clampYawAngleEnable,
                        minYaw,
                        maxYaw,
                        iniYaw,
                        clampPitchAngleEnable,
                        minPitch,
                        maxPitch,
                        iniPitch);
                }
                break;
            // Index 2 with yaw clamped to -135..-45 starting at the midpoint -90; btnCam4 and
            // btnCam5 use the same limits and differ only in index.
            case "btnCam3":
                if (cameraViewPosArr.Length > 2)
                {
                    isGlobalOrLocalView = false;
                    tbOrbit.target.position = cameraViewPosArr[2].GetChild(0).position;
                    fingerGesturesGO.SetActive(false);
                    tbOrbit.enabled = false;
                    gameCamera.transform.position = cameraViewPosArr[2].position;
                    gameCamera.transform.LookAt(Vector3.up);
                    fingerGesturesGO.SetActive(true);
                    tbOrbit.enabled = true;

                    minDistance = 0.5f;
                    maxDistance = 3.0f;
                    iniDistance = 1.0f;
                    minYaw = -135f; maxYaw = -45f;
                    clampYawAngleEnable = true;
                    iniYaw = -90;
                    clampPitchAngleEnable = true;
                    minPitch = -45f; maxPitch = 45f;
                    iniPitch = 0;

                    // Show cameraView ModelArr
                    ShowOrHideCameraModel(2);

                    tbOrbit.ResetDistanceYawPitchInfo(isGlobalOrLocalView,
                        minDistance,
                        maxDistance,
                        iniDistance,
                        clampYawAngleEnable,
                        minYaw,
                        maxYaw,
                        iniYaw,
                        clampPitchAngleEnable,
                        minPitch,
                        maxPitch,
                        iniPitch);
                }
                break;
            // Identical to btnCam3 except that it reads index 3.
            case "btnCam4":
                if (cameraViewPosArr.Length > 3)
                {
                    isGlobalOrLocalView = false;
                    tbOrbit.target.position = cameraViewPosArr[3].GetChild(0).position;
                    fingerGesturesGO.SetActive(false);
                    tbOrbit.enabled = false;
                    gameCamera.transform.position = cameraViewPosArr[3].position;
                    gameCamera.transform.LookAt(Vector3.up);
                    fingerGesturesGO.SetActive(true);
                    tbOrbit.enabled = true;

                    minDistance = 0.5f;
                    maxDistance = 3.0f;
                    iniDistance = 1.0f;
                    minYaw = -135f; maxYaw = -45f;
                    clampYawAngleEnable = true;
                    iniYaw = -90;
                    clampPitchAngleEnable = true;
                    minPitch = -45f; maxPitch = 45f;
                    iniPitch = 0;

                    // Show cameraView ModelArr
                    ShowOrHideCameraModel(3);

                    tbOrbit.ResetDistanceYawPitchInfo(isGlobalOrLocalView,
                        minDistance,
                        maxDistance,
                        iniDistance,
                        clampYawAngleEnable,
                        minYaw,
                        maxYaw,
                        iniYaw,
                        clampPitchAngleEnable,
                        minPitch,
                        maxPitch,
                        iniPitch);
                }
                break;
            // Identical to btnCam3 except that it reads index 4.
            case "btnCam5":
                if (cameraViewPosArr.Length > 4)
                {
                    isGlobalOrLocalView = false;
                    tbOrbit.target.position = cameraViewPosArr[4].GetChild(0).position;
                    fingerGesturesGO.SetActive(false);
                    tbOrbit.enabled = false;
                    gameCamera.transform.position = cameraViewPosArr[4].position;
                    gameCamera.transform.LookAt(Vector3.up);
                    fingerGesturesGO.SetActive(true);
                    tbOrbit.enabled = true;

                    minDistance = 0.5f;
                    maxDistance = 3.0f;
                    iniDistance = 1.0f;
                    minYaw = -135f; maxYaw = -45f;
                    clampYawAngleEnable = true;
                    iniYaw = -90;
                    clampPitchAngleEnable = true;
                    minPitch = -45f; maxPitch = 45f;
                    iniPitch = 0;

                    // Show cameraView ModelArr
                    ShowOrHideCameraModel(4);

                    tbOrbit.ResetDistanceYawPitchInfo(isGlobalOrLocalView,
                        minDistance,
                        maxDistance,
                        iniDistance,
                        clampYawAngleEnable,
                        minYaw,
                        maxYaw,
                        iniYaw,
                        clampPitchAngleEnable,
                        minPitch,
                        maxPitch,
                        iniPitch);
                }
                break;
            // Index 5 with yaw 135..225, a range that crosses 180; the initial yaw is its
            // midpoint, (135+225)/2 = 180.
            case "btnCam6":
                if (cameraViewPosArr.Length > 5)
                {
                    isGlobalOrLocalView = false;
                    tbOrbit.target.position = cameraViewPosArr[5].GetChild(0).position;
                    fingerGesturesGO.SetActive(false);
                    tbOrbit.enabled = false;
                    gameCamera.transform.position = cameraViewPosArr[5].position;
                    gameCamera.transform.LookAt(Vector3.up);
                    fingerGesturesGO.SetActive(true);
                    tbOrbit.enabled = true;

                    minDistance = 0.5f;
                    maxDistance = 3.0f;
                    iniDistance = 1.0f;
                    minYaw = 135f; maxYaw = 225f;
                    clampYawAngleEnable = true;
                    iniYaw = 180;
                    clampPitchAngleEnable = true;
                    minPitch = -45f; maxPitch = 45f;
                    iniPitch = 0;

                    // Show cameraView ModelArr
                    ShowOrHideCameraModel(5);

                    tbOrbit.ResetDistanceYawPitchInfo(isGlobalOrLocalView,
                        minDistance,
                        maxDistance,
                        iniDistance,
                        clampYawAngleEnable,
                        minYaw,
                        maxYaw,
                        iniYaw,
                        clampPitchAngleEnable,
                        minPitch,
                        maxPitch,
                        iniPitch);
                }
                break;
        }
    }

    /// <summary>
    /// Works in two passes: it first activates every marker and model, then deactivates only the
    /// pair at showIndex. For example, showIndex 2 with six entries leaves five visible. An index
    /// outside the range, such as -1, hides nothing.
    /// </summary>
    void ShowOrHideCameraModel(int showIndex)
    {
        // Guards both indexing loops: mismatched or empty arrays leave every object's active state
        // as it was.
        if (cameraViewPosArr.Length == cameraViewModelArr.Length && cameraViewPosArr.Length != 0)
        {
            // Show All 
            for (int i = 0; i < cameraViewPosArr.Length; i++)
            {
                // Null entries are skipped rather than throwing, so gaps in either array are
                // tolerated.
                if (cameraViewPosArr[i] != null)
                    cameraViewPosArr[i].gameObject.SetActive(true);

                if (cameraViewModelArr[i] != null)
                    cameraViewModelArr[i].gameObject.SetActive(true);
            }
            // Hide showIndex camera etc.
            for (int i = 0; i < cameraViewPosArr.Length; i++)
            {
                // At most one index matches, so at most one marker and one model end up hidden.
                if (i == showIndex)
                {
                    if (cameraViewPosArr[i] != null)
                        cameraViewPosArr[i].gameObject.SetActive(false);

                    if (cameraViewModelArr[i] != null)
                        cameraViewModelArr[i].gameObject.SetActive(false);
                }
            }
        }
    }
}
