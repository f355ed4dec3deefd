/*
 * Acts as a touch start button: when a collider named "R_Palm" enters this trigger, it clicks the
 * attached Button, sets GameManage's isplay so the countdown begins, and starts its background
 * audio.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GetTrig : MonoBehaviour
{

    private GameManage GM;
    private AudioSource AS;
    // Use this for initialization
    void Start()
    {
        // An object named "Main" carrying GameManage must exist in the scene.
        GM = GameObject.Find("Main").GetComponent<GameManage>();
    }

    void OnTriggerEnter(Collider other)
    {
        print(other.transform.name);
        if (other.transform.name == "R_Palm")
        {
            Button button = transform.GetComponent<Button>();
            // With no Button on this object, the touch is ignored and the round does not start.
            if (button != null)

            {
                print("dddddd");
                button.onClick.Invoke();
                GM.isplay = true;
                GM.play();
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
