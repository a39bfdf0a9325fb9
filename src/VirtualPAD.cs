/*
 * Runs an on-screen joystick: a press on the left half of the screen places the pad under the
 * finger, and dragging moves its knob. Each frame, Update divides the knob offset by _Radius and
 * turns the plane through AirplaneCtl by that share of TurnRate. In virtualPAD mode 0 the pad
 * stays hidden and Update leaves the plane alone.
 */
using UnityEngine;

public class VirtualPAD : MonoBehaviour {

    public Camera _Camera;

    public Transform _VirtualPAD;
    public UISprite _VirtualPADFront;
    public Transform _Dummy;

    public int _Radius;
    private int _Touch;
    private Vector3 _TouchPosition;

    void OnPress(bool _OnOff) {
        // A second touch that has just begun becomes the tracked one; otherwise the first touch is
        // tracked.
        if(Input.touchCount > 1 && Input.GetTouch(1).phase == TouchPhase.Began) {
            _Touch = 1;
        }
        else {
            _Touch = 0;
        }
        if (Input.touchCount > 0) {
            _TouchPosition = Input.GetTouch(_Touch).position;
        }
        // Presses on the right half, or any press in mode 0, are treated as releases, which reset
        // the knob and hide the pad.
        if (TableMgr.virtualPAD == 0 || _TouchPosition.x >= Screen.width / 2) {
            _OnOff = false;
        }

        if (_OnOff == false ) {
            _VirtualPADFront.color = Color.white;
            _VirtualPADFront.SetDimensions(100, 100);
            _VirtualPADFront.transform.localPosition = Vector3.zero;
        }
        else {
            _VirtualPAD.position = _Camera.ScreenToWorldPoint(_TouchPosition);
            _VirtualPADFront.color = new Color(0.5803922f, 0.5803922f, 0.5803922f, 1);
            _VirtualPADFront.SetDimensions(82, 82);
        }
        _VirtualPAD.gameObject.SetActive(_OnOff);
    }

    void OnDrag(Vector2 _Way) {
        if (_VirtualPAD.gameObject.activeSelf == true) {
            if (Input.touchCount > 0) {
                // Falls back to touch 0 when the tracked index is no longer below the touch count.
                _TouchPosition = Input.GetTouch(_Touch < Input.touchCount ? _Touch : 0).position;
            }
            Vector2 _WorldPosition = _Camera.ScreenToWorldPoint(_TouchPosition);
            CalJoystickLimit(new Vector2(_WorldPosition.x, _WorldPosition.y));
        }
    }

    void CalJoystickLimit(Vector2 _Input) {
        _VirtualPADFront.transform.position = new Vector2(_Input.x, _Input.y);
        // While the knob lies beyond _Radius, the base moves a tenth of the offset toward it and
        // the knob pulls back a tenth, so the pad trails the finger; e.g. an offset of 100 with
        // radius 50 shrinks 100, 90, 81, and so on, to about 47.8 after seven steps.
        while(Mathf.Pow(_VirtualPADFront.transform.localPosition.x, 2) + Mathf.Pow(_VirtualPADFront.transform.localPosition.y, 2) > Mathf.Pow(_Radius, 2)) {
            _VirtualPAD.localPosition = _VirtualPAD.localPosition + (_VirtualPADFront.transform.localPosition / 10);
            _VirtualPADFront.transform.localPosition = _VirtualPADFront.transform.localPosition - (_VirtualPADFront.transform.localPosition / 10);
        }
    }

    void Update() {
        if (TableMgr.virtualPAD != 0) {
            TagMgr.AirplaneCtl.SetRotY(TagMgr.AirplaneCtl.TurnRate * (_VirtualPADFront.transform.localPosition.x / _Radius));
            TagMgr.AirplaneCtl.SetRotX(-TagMgr.AirplaneCtl.TurnRate * (_VirtualPADFront.transform.localPosition.y / _Radius));
        }
    }
}
