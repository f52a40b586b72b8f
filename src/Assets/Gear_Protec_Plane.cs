using UnityEngine;

public class Gear_Protec_Plane : MonoBehaviour
{
    public GameObject protecc;

    // Start is called before the first frame update
    void Start()
    {
        // Swaps the prefab reference for the spawned copy, so Update moves the instance, not the
        // asset.
        protecc = Instantiate(protecc, new Vector2(this.transform.position.x, this.transform.position.y + 0.5f), transform.rotation);
    }

    // Update is called once per frame
    void Update()
    {
        // Keeps the copy 0.5 units above this object every frame.
        protecc.transform.position = new Vector2(this.transform.position.x, this.transform.position.y + 0.5f);
    }
}
