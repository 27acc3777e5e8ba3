/*
 * Moves one screen-space button over each world viewpoint every frame, and hides buttons whose
 * viewpoint lies more than 89 degrees off the camera's horizontal facing. Its view keys repeat
 * CameraCtrl's cases. Each case moves the orbit target, places the camera, sets the limits and
 * passes them to CameraCtrl.Instance.tbOrbit.ResetDistanceYawPitchInfo. It reaches CameraCtrl
 * through UIGame.Instance, so both Awake methods must have run before this Start. It toggles the
 * TBOrbit found on the camera transform, not CameraCtrl.tbOrbit, and it does not show or hide
 * viewpoint models.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIGameChangeCameraView : MonoBehaviour
{
    /// <summary>
    /// Transform of CameraCtrl.gameCamera, fetched in Start and again every frame.
    /// </summary>
    private Transform gameCamera;

    /// <summary>
    /// Index i pairs with btnChangeViewArr[i] and key "btnCam(i+1)"; the anchor's position becomes
    /// the camera position and its child at index 0 gives the orbit target.
    /// </summary>
    public Transform[] btnPosArr;
    /// <summary>
    /// Buttons whose screen positions and active states follow btnPosArr each frame.
    /// </summary>
    public Button[] btnChangeViewArr;

    #region Camera View Limit
    /// <summary>
    /// A Vector2, so the depth returned by WorldToScreenPoint is dropped; a point behind the camera
    /// still gets a screen position, and the angle test below handles hiding.
    /// </summary>
    Vector2 btnPos = Vector2.zero;
    Vector3 viewLookAt = Vector3.zero;
    Vector3 newLookAt = Vector3.zero;
    /// <summary>
    /// Degrees from Vector3.Angle, always in 0..180.
    /// </summary>
    float viewAngle;
    /// <summary>
    /// Each case overwrites all of these before passing them on, as in CameraCtrl.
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
    /// True after the home view, false after a close view whose length guard passed.
    /// </summary>
    [HideInInspector]
    public bool isGlobalOrLocalView = true;
    #endregion

    /// <summary>
    /// Caches the camera and applies the home view; this depends on UIGame.Instance and
    /// CameraCtrl.Instance already being set.
    /// </summary>
    void Start()
    {
        gameCamera = UIGame.Instance.GetCameraCtrl().gameCamera.transform;
        OnBtnClicked("btnHome");
    }

    /// <summary>
    /// Re-reads the camera transform before repositioning the buttons, so a reassigned
    /// CameraCtrl.gameCamera is picked up in the same frame.
    /// </summary>
    void Update()
    {
        gameCamera = UIGame.Instance.GetCameraCtrl().gameCamera.transform;
        Update_UIButton();
    }

    /// <summary>
    /// Runs only when the two arrays have the same nonzero length. The camera's child at index 0
    /// serves as a point ahead of it, giving the facing direction.
    /// </summary>
    void Update_UIButton()
    {
        if (btnPosArr.Length == btnChangeViewArr.Length && btnPosArr.Length != 0)
        {
            for (int i = 0; i < btnPosArr.Length; i++)
            {
                // Projects the anchor into screen pixels, which are then written straight into the
                // button's RectTransform position.
                btnPos = UIGame.Instance.GetCameraCtrl().gameCamera.WorldToScreenPoint(btnPosArr[i].position);
                btnChangeViewArr[i].GetComponent<RectTransform>().position = btnPos;

                // Both directions are flattened to the horizontal plane, so height differences do
                // not affect visibility. For example, with the camera at the origin and its child
                // at (0,0,1), an anchor at (1,5,1) flattens to (1,0,1) and gives 45°, so its
                // button is shown. An anchor at (-1,0,-0.5) has a negative dot product with
                // (0,0,1), gives more than 90°, and is hidden.
                viewLookAt = btnPosArr[i].position - gameCamera.position;
                viewLookAt = new Vector3(viewLookAt.x, 0, viewLookAt.z);
                newLookAt = gameCamera.GetChild(0).position - gameCamera.position;
                newLookAt = new Vector3(newLookAt.x, 0, newLookAt.z);
                // If either flattened vector has zero length, such as an anchor straight above the
                // camera, Vector3.Angle returns 0 and the button stays shown.
                viewAngle = Vector3.Angle(viewLookAt, newLookAt);
                if (viewAngle > 89)
                {
                    // Disable UI Button if not in this view
                    btnChangeViewArr[i].gameObject.SetActive(false);
                }
                else
                {
                    btnChangeViewArr[i].gameObject.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Uses the given object's name as the view key; null returns without changing anything.
    /// </summary>
    public void OnBtnClick(GameObject btnGO)
    {
        if (btnGO == null)
            return;

        OnBtnClicked(btnGO.name);
    }

    /// <summary>
    /// Same keys and limits as CameraCtrl.OnBtnClicked, but each btnCam guard checks btnPosArr
    /// instead of cameraViewPosArr.
    /// </summary>
    void OnBtnClicked(string btnName)
    {
        switch (btnName)
        {
            // Moves the orbit target to (0,1,0) and re-enables input without repositioning the
            // camera; the limits match CameraCtrl's home view.
            case "btnHome":
                {
                    isGlobalOrLocalView = true;
                    UIGame.Instance.GetCameraCtrl().tbOrbit.target.position = Vector3.up;
                    UIGame.Instance.GetCameraCtrl().fingerGesturesGO.SetActive(true);
                    gameCamera.GetComponent<TBOrbit>().enabled = true;

                    minDistance = 1.0f;
                    maxDistance = 30.0f;
                    iniDistance = 25.0f;
                    minYaw = -75f; maxYaw = 75f;
                    clampYawAngleEnable = false;
                    iniYaw = 150;
                    clampPitchAngleEnable = true;
                    minPitch = 30f; maxPitch = 88f;
                    iniPitch = 35;

                    CameraCtrl.Instance.tbOrbit.ResetDistanceYawPitchInfo(isGlobalOrLocalView,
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
            // Gestures and the camera's TBOrbit are switched off while the camera is placed at the
            // anchor and turned toward (0,1,0), then both are switched back on before the limits
            // are passed.
            case "btnCam1":
                if (btnPosArr.Length > 0)
                {
                    isGlobalOrLocalView = false;
                    UIGame.Instance.GetCameraCtrl().tbOrbit.target.position = btnPosArr[0].GetChild(0).position;
                    UIGame.Instance.GetCameraCtrl().fingerGesturesGO.SetActive(false);
                    gameCamera.GetComponent<TBOrbit>().enabled = false;
                    gameCamera.position = btnPosArr[0].position;
                    gameCamera.LookAt(Vector3.up);
                    UIGame.Instance.GetCameraCtrl().fingerGesturesGO.SetActive(true);
                    gameCamera.GetComponent<TBOrbit>().enabled = true;

                    minDistance = 0.5f;
                    maxDistance = 3.0f;
                    iniDistance = 1.0f;
                    minYaw = 45f; maxYaw = 135f;
                    clampYawAngleEnable = true;
                    iniYaw = 89;
                    clampPitchAngleEnable = true;
                    minPitch = -45f; maxPitch = 45f;
                    iniPitch = 0;

                    CameraCtrl.Instance.tbOrbit.ResetDistanceYawPitchInfo(isGlobalOrLocalView,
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
            // Index 1 with maximum distance 2.1 and yaw clamped to -45..45 starting at 0.
            case "btnCam2":
                if (btnPosArr.Length > 1)
                {
                    isGlobalOrLocalView = false;
                    UIGame.Instance.GetCameraCtrl().tbOrbit.target.position = btnPosArr[1].GetChild(0).position;
                    UIGame.Instance.GetCameraCtrl().fingerGesturesGO.SetActive(false);
                    gameCamera.GetComponent<TBOrbit>().enabled = false;
                    gameCamera.position = btnPosArr[1].position;
                    gameCamera.LookAt(Vector3.up);
                    UIGame.Instance.GetCameraCtrl().fingerGesturesGO.SetActive(true);
                    gameCamera.GetComponent<TBOrbit>().enabled = true;

                    minDistance = 0.5f;
                    maxDistance = 2.1f;
                    iniDistance = 1.0f;
                    minYaw = -45f; maxYaw = 45f;
                    clampYawAngleEnable = true;
                    iniYaw = 0;
                    clampPitchAngleEnable = true;
                    minPitch = -45f; maxPitch = 45f;
                    iniPitch = 0;

                    CameraCtrl.Instance.tbOrbit.ResetDistanceYawPitchInfo(isGlobalOrLocalView,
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
            // Index 2 with yaw -135..-45 starting at -90; btnCam4 and btnCam5 share these limits.
            case "btnCam3":
                if (btnPosArr.Length > 2)
                {
                    isGlobalOrLocalView = false;
                    UIGame.Instance.GetCameraCtrl().tbOrbit.target.position = btnPosArr[2].GetChild(0).position;
                    UIGame.Instance.GetCameraCtrl().fingerGesturesGO.SetActive(false);
                    gameCamera.GetComponent<TBOrbit>().enabled = false;
                    gameCamera.position = btnPosArr[2].position;
                    gameCamera.LookAt(Vector3.up);
                    UIGame.Instance.GetCameraCtrl().fingerGesturesGO.SetActive(true);
                    gameCamera.GetComponent<TBOrbit>().enabled = true;

                    minDistance = 0.5f;
                    maxDistance = 3.0f;
                    iniDistance = 1.0f;
                    minYaw = -135f; maxYaw = -45f;
                    clampYawAngleEnable = true;
                    iniYaw = -90;
                    clampPitchAngleEnable = true;
                    minPitch = -45f; maxPitch = 45f;
                    iniPitch = 0;

                    CameraCtrl.Instance.tbOrbit.ResetDistanceYawPitchInfo(isGlobalOrLocalView,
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
                if (btnPosArr.Length > 3)
                {
                    isGlobalOrLocalView = false;
                    UIGame.Instance.GetCameraCtrl().tbOrbit.target.position = btnPosArr[3].GetChild(0).position;
                    UIGame.Instance.GetCameraCtrl().fingerGesturesGO.SetActive(false);
                    gameCamera.GetComponent<TBOrbit>().enabled = false;
                    gameCamera.position = btnPosArr[3].position;
                    gameCamera.LookAt(Vector3.up);
                    UIGame.Instance.GetCameraCtrl().fingerGesturesGO.SetActive(true);
                    gameCamera.GetComponent<TBOrbit>().enabled = true;

                    minDistance = 0.5f;
                    maxDistance = 3.0f;
                    iniDistance = 1.0f;
                    minYaw = -135f; maxYaw = -45f;
                    clampYawAngleEnable = true;
                    iniYaw = -90;
                    clampPitchAngleEnable = true;
                    minPitch = -45f; maxPitch = 45f;
                    iniPitch = 0;

                    CameraCtrl.Instance.tbOrbit.ResetDistanceYawPitchInfo(isGlobalOrLocalView,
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
                if (btnPosArr.Length > 4)
                {
                    isGlobalOrLocalView = false;
                    UIGame.Instance.GetCameraCtrl().tbOrbit.target.position = btnPosArr[4].GetChild(0).position;
                    UIGame.Instance.GetCameraCtrl().fingerGesturesGO.SetActive(false);
                    gameCamera.GetComponent<TBOrbit>().enabled = false;
                    gameCamera.position = btnPosArr[4].position;
                    gameCamera.LookAt(Vector3.up);
                    UIGame.Instance.GetCameraCtrl().fingerGesturesGO.SetActive(true);
                    gameCamera.GetComponent<TBOrbit>().enabled = true;

                    minDistance = 0.5f;
                    maxDistance = 3.0f;
                    iniDistance = 1.0f;
                    minYaw = -135f; maxYaw = -45f;
                    clampYawAngleEnable = true;
                    iniYaw = -90;
                    clampPitchAngleEnable = true;
                    minPitch = -45f; maxPitch = 45f;
                    iniPitch = 0;

                    CameraCtrl.Instance.tbOrbit.ResetDistanceYawPitchInfo(isGlobalOrLocalView,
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
            // Index 5 with yaw 135..225 starting at its midpoint of 180.
            case "btnCam6":
                if (btnPosArr.Length > 5)
                {
                    isGlobalOrLocalView = false;
                    UIGame.Instance.GetCameraCtrl().tbOrbit.target.position = btnPosArr[5].GetChild(0).position;
                    UIGame.Instance.GetCameraCtrl().fingerGesturesGO.SetActive(false);
                    gameCamera.GetComponent<TBOrbit>().enabled = false;
                    gameCamera.position = btnPosArr[5].position;
                    gameCamera.LookAt(Vector3.up);
                    UIGame.Instance.GetCameraCtrl().fingerGesturesGO.SetActive(true);
                    gameCamera.GetComponent<TBOrbit>().enabled = true;

                    minDistance = 0.5f;
                    maxDistance = 3.0f;
                    iniDistance = 1.0f;
                    minYaw = 135f; maxYaw = 225f;
                    clampYawAngleEnable = true;
                    iniYaw = 180;
                    clampPitchAngleEnable = true;
                    minPitch = -45f; maxPitch = 45f;
                    iniPitch = 0;

                    CameraCtrl.Instance.tbOrbit.ResetDistanceYawPitchInfo(isGlobalOrLocalView,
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
}
