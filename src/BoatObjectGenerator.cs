/*
 * Spawns a carrot or a bomb every generationGap seconds at a random x and z on the plane y =
 * yPosition. It then pushes the new object toward targetPosition through its Rigidbody. After
 * disabled() is called, nothing more spawns in this scene.
 */
using UnityEngine;

public class BoatObjectGenerator : MonoBehaviour {

    public GameObject carrot;
    public GameObject bomb;
    public Vector2 rangeX;
    public Vector2 rangeZ;
    public float yPosition;
    public Vector3 targetPosition;
    public float generationGap;
    public float factor = 3000;
    private float counter;
    private bool enable;

    // Use this for initialization
    void Start () {
        enable = true;
        counter = generationGap;
    }

    void generate() {
        GameObject generatingObject = getRandomObject ();
        Vector3 randomPosition = getRandomPosition ();
        Quaternion rotation = generatingObject.transform.rotation;
        GameObject generatedObject = Instantiate (generatingObject, randomPosition, rotation);
        // The force grows with the distance to the target, with factor and with the smoothed frame
        // time, so spawn points farther away get a stronger push. The spawned prefab needs a
        // Rigidbody.
        generatedObject.GetComponent<Rigidbody> ().AddForce((targetPosition - randomPosition) * factor * Time.smoothDeltaTime);
    }

    Vector3 getRandomPosition() {
        Vector3 randomPosition = new Vector3 (0, yPosition, 0);
        randomPosition.x = Random.Range(rangeX.x, rangeX.y);
        randomPosition.z = Random.Range(rangeZ.x, rangeZ.y);
        return randomPosition;
    }

    GameObject getRandomObject() {
        // The integer Random.Range excludes its upper bound, so it returns 0 or 1 with equal
        // chance. The default branch exists because C# requires every path to return.
        switch (Random.Range (0, 2)) {
        case 0:
            return carrot;
        case 1:
            return bomb;
        default:
            return bomb;
        }
    }

    // Update is called once per frame
    void Update () {
        counter = counter - Time.deltaTime;
        // The counter keeps falling after disabled(), but enable stays false, so nothing spawns.
        if (counter < 0 && enable) {
            generate ();
            counter = generationGap;
        }
    }

    public void disabled() {
        enable = false;
    }
}
