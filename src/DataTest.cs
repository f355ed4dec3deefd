using UnityEngine;

public class DataTest : MonoBehaviour
{
    private string Test;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
