// The engine's part for the scripts in src/: builds the viewer's scene in code (no scene file, no
// art), runs every script's Awake, Start and Update by name as Unity does, and hands the scripts
// the taps, double taps and button clicks that Unity and FingerGestures would deliver.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class Scene
{
    /// <summary>
    /// Where each viewpoint marker stands, and the way the view looks: along the start yaw that
    /// CameraCtrl gives it. Its orbit pivot stands 1.5 units that way.
    /// </summary>
    static readonly Vector3[] viewPositions =
    {
        new Vector3(-8, 1, 0), new Vector3(0, 1, -8), new Vector3(8, 1, -4),
        new Vector3(8, 1, 0), new Vector3(8, 1, 4), new Vector3(0, 1, 8),
    };
    static readonly Vector3[] viewFacings =
    {
        new Vector3(1, 0, 0), new Vector3(0, 0, 1), new Vector3(-1, 0, 0),
        new Vector3(-1, 0, 0), new Vector3(-1, 0, 0), new Vector3(0, 0, -1),
    };

    readonly List<GameObject> worldObjects = new List<GameObject>();
    readonly List<GameObject> uiObjects = new List<GameObject>();

    public readonly Camera camera;
    public readonly TBOrbit orbit;
    public readonly CameraCtrl cameraCtrl;
    public readonly UIGameChangeCameraView changeCameraView;

    public Scene()
    {
        GameObject cameraGO = Add(worldObjects, "Main Camera", Vector3.zero);
        camera = cameraGO.AddComponent<Camera>();
        orbit = cameraGO.AddComponent<TBOrbit>();
        Add(worldObjects, "Camera Forward", new Vector3(0, 0, 1)).transform.SetParent(cameraGO.transform);
        orbit.target = Add(worldObjects, "Orbit Target", Vector3.zero).transform;

        cameraCtrl = Add(worldObjects, "CameraCtrl", Vector3.zero).AddComponent<CameraCtrl>();
        cameraCtrl.gameCamera = camera;
        cameraCtrl.tbOrbit = orbit;
        cameraCtrl.fingerGesturesGO = Add(worldObjects, "FingerGestures", Vector3.zero);
        cameraCtrl.cameraViewPosArr = new Transform[viewPositions.Length];
        cameraCtrl.cameraViewModelArr = new Transform[viewPositions.Length];
        for (int i = 0; i < viewPositions.Length; i++)
        {
            cameraCtrl.cameraViewPosArr[i] = Add(worldObjects, "btnCam" + (i + 1), viewPositions[i]).transform;
            Add(worldObjects, "Pivot" + (i + 1), viewPositions[i] + viewFacings[i] * 1.5f)
                .transform.SetParent(cameraCtrl.cameraViewPosArr[i]);
            cameraCtrl.cameraViewModelArr[i] = Add(worldObjects, "Model" + (i + 1), viewPositions[i] - Vector3.up).transform;
        }
        Add(worldObjects, "btnHome", new Vector3(0, 3, 0));
        Add(worldObjects, "Plane_demo", Vector3.zero);

        GameObject uiGO = Add(uiObjects, "UI", Vector3.zero);
        changeCameraView = uiGO.AddComponent<UIGameChangeCameraView>();
        uiGO.AddComponent<UIGame>().uiGameChangeCameraView = changeCameraView;
        AddButton("btnHome");
        changeCameraView.btnPosArr = cameraCtrl.cameraViewPosArr;
        changeCameraView.btnChangeViewArr = new Button[viewPositions.Length];
        for (int i = 0; i < viewPositions.Length; i++)
            changeCameraView.btnChangeViewArr[i] = AddButton("btnCam" + (i + 1));
    }

    static GameObject Add(List<GameObject> objects, string name, Vector3 position)
    {
        GameObject go = new GameObject(name);
        go.transform.position = position;
        objects.Add(go);
        return go;
    }

    Button AddButton(string name)
    {
        GameObject go = Add(uiObjects, name, Vector3.zero);
        go.AddComponent<RectTransform>();
        return go.AddComponent<Button>();
    }

    /// <summary>
    /// Every Awake, then every Start, then the first frame.
    /// </summary>
    public void Start()
    {
        Send("Awake");
        Send("Start");
        Frame();
    }

    public void Frame()
    {
        Send("Update");
    }

    void Send(string message)
    {
        foreach (GameObject go in worldObjects)
            go.SendMessage(message);
        foreach (GameObject go in uiObjects)
            go.SendMessage(message);
    }

    /// <summary>
    /// A tap on the shown scene object of that name; none, or an empty name, is a tap on empty
    /// space. UI buttons are not in the scene FingerGestures selects from.
    /// </summary>
    public void Tap(string name)
    {
        cameraCtrl.gameObject.SendMessage("OnTap", new TapGesture { Selection = Find(worldObjects, name) });
    }

    public void DoubleTap(string name)
    {
        cameraCtrl.gameObject.SendMessage("OnDoubleTap", new TapGesture { Selection = Find(worldObjects, name) });
    }

    /// <summary>
    /// A click on the shown UI button of that name, handed on with the button's own object as the
    /// scene wires it; null when no such button is shown.
    /// </summary>
    public void Click(string name)
    {
        changeCameraView.OnBtnClick(Find(uiObjects, name));
    }

    static GameObject Find(List<GameObject> objects, string name)
    {
        foreach (GameObject go in objects)
            if (go.name == name && go.activeSelf)
                return go;
        return null;
    }

    public string Describe()
    {
        StringBuilder text = new StringBuilder();
        text.AppendLine("overview (isGlobalOrLocalView): CameraCtrl " + cameraCtrl.isGlobalOrLocalView
            + ", UIGameChangeCameraView " + changeCameraView.isGlobalOrLocalView);
        text.AppendLine("camera: " + camera.transform.position + ", orbit target: " + orbit.target.position);
        text.AppendLine(Format("distance {0:F2} ({1:F2} to {2:F2})", orbit.distance, orbit.minDistance, orbit.maxDistance));
        text.AppendLine(Format("yaw {0:F2} (clamp {1}, {2:F2} to {3:F2})", orbit.yaw, orbit.clampYawAngle, orbit.minYaw, orbit.maxYaw));
        text.AppendLine(Format("pitch {0:F2} (clamp {1}, {2:F2} to {3:F2})", orbit.pitch, orbit.clampPitchAngle, orbit.minPitch, orbit.maxPitch));
        List<string> hidden = new List<string>();
        foreach (GameObject go in worldObjects)
            if (!go.activeSelf)
                hidden.Add(go.name);
        text.AppendLine("hidden: " + (hidden.Count == 0 ? "none" : string.Join(", ", hidden)));
        foreach (Button button in changeCameraView.btnChangeViewArr)
        {
            Vector3 screen = button.transform.position;
            text.AppendLine(Format("button {0}: ({1:F1}, {2:F1}) {3}", button.name, screen.x, screen.y,
                button.gameObject.activeSelf ? "shown" : "hidden"));
        }
        return text.ToString();
    }

    static string Format(string format, params object[] values)
    {
        return string.Format(CultureInfo.InvariantCulture, format, values);
    }
}
