/*
 * Spins an object about Y. It turns idly while untouched and follows horizontal input once a touch
 * hits the object named WeaponTouch.
 */
using UnityEngine;

public class MagicBarRotate : MHGameObject {

    public Camera camera;
    private float axisX;
    float mSpeed;

    private bool isPress;

    // Use this for initialization
    void Start() {
        mSpeed = 1000f;
        isPress = false;
    }

    // Update is called once per frame
    void Update() {
        // Without a camera nothing rotates, not even the idle spin.
        if (camera == null) {
            return;
        }

        // isPress latches: after a hit it stays true until no touches remain, even if the finger
        // leaves WeaponTouch.
        if (Input.touchCount > 0) {
            Ray ray = camera.ScreenPointToRay(Input.GetTouch(0).position);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit)) {
                if (hit.transform.gameObject.name.Equals("WeaponTouch")) {
                    isPress = true;
                }
            }
        }
        if (Input.touchCount == 0) {
           
            isPress = false;
        }

        if (isPress) {
            // With deltaTime 0.02 and Mouse X 0.5, the turn is 0.5 × 0.02 × 1000 = 10 degrees.
            axisX = Input.GetAxis("Mouse X") * Time.deltaTime * mSpeed;
            transform.Rotate(new Vector3(0f, axisX, 0f), Space.World);
        }
        else {
            // Two turns of 50 degrees per second, one about local Y and one about world Y. When
            // those axes coincide, the idle spin is 100 degrees per second.
            transform.Rotate(0, Time.deltaTime * 50, 0, Space.Self);
            transform.Rotate(0, Time.deltaTime * 50, 0, Space.World);
        }

    }

}
