/*
 * Static access point, set in Awake, that hands other scripts the CameraCtrl instance and holds a
 * view-change component.
 */
using UnityEngine;

public class UIGame : MonoBehaviour
{
    private static UIGame instance;

    public UIGameChangeCameraView uiGameChangeCameraView;

    public static UIGame Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
    }

    public CameraCtrl GetCameraCtrl()
    {
        return CameraCtrl.Instance;
    }
}
