using UnityEngine;

public class GoneTooFar : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    
    }

    // Update is called once per frame
    void Update()
    {
        //Destroys enemies once they've gone too far
        if (transform.position.y <= 0.5)
        {
            Destroy(gameObject);
        }

        if (transform.position.x <= -15 || transform.position.x >= 15 )
        {
            Destroy(gameObject);
        }
    }


}
