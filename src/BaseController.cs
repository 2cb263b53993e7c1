using UnityEngine;

public class BaseController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        if (GameManager.gameState != GameState.Go)
            return;

        //Check Tap Position
        if (Input.touchCount == 1)
        {
            Touch theTouch = Input.GetTouch(0);
            Ray ray = Camera.main.ScreenPointToRay(theTouch.position);

            //Check Ray on Buttom
            Debug.DrawRay(ray.origin, ray.direction * 1.0f, Color.green);
            RaycastHit hit;
            // This raycast uses 3D physics, so only a 3D collider tagged "Base" stops the drag.
            if (Physics.Raycast(ray, out hit, 50.0f))
            {
                if (hit.transform.tag == "Base")
                    return;
            }

            //Rotate Object
            if (theTouch.phase == TouchPhase.Moved)
            {
                Vector2 deltatouch = theTouch.deltaPosition;
                // Horizontal drag pixels are used directly as degrees about z, e.g. a 10-pixel
                // drag turns the base 10 degrees.
                transform.Rotate(Vector3.forward, deltatouch.x);
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        //Check collider with attack
        if (GameManager.gameState != GameState.Go)
            return;

        // Any trigger other than a guard reaching the base ends the round.
        if (col.tag != "Defenser")
        {
            GameManager.Instance.GameOver();
        }
    }
}
