using UnityEngine;

public class RectRotationScript : MonoBehaviour
{
    [Range (-10, 10)]
    public float rotationSpeed;

    private RectTransform newRect;

    // Start is called before the first frame update
    void Start()
    {
        newRect = GetComponent<RectTransform>();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // Runs per physics step with no deltaTime. At a 0.02 s step, a speed of 5 gives 250
        // degrees per second.
        newRect.Rotate(0, 0, rotationSpeed);
    }
}
