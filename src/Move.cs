/*
 * Drives one item the player sends to a bin. Start loads the texture and sound numbered List from
 * Resources, calls GameManage's stopAll and ShowNameTag, textures Child0 and plays the sound.
 * While isMove is set, the item eases toward BB; otherwise it eases back to its parent. Coming
 * within 0.3 units calls Play01, which plays the bin animation, passes Tag to GameManage and
 * destroys the item a second later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Move : MonoBehaviour
{
    public Vector3 AA;
    public Transform BB;
    GameManage GM;
    public bool isMove;
    public int Tag;
    bool One;
    public string Name;
    public Transform BasePos;
    public int List;
    public Material BaseMaterial;

    public Texture BaseTextures;


    public AudioClip AC01;
    public AudioSource AS01;
    public Transform Child0;
    IEnumerator Start()
    {
        AS01 = this.GetComponent<AudioSource>();
        yield return new WaitForEndOfFrame();
        BaseTextures = Resources.Load("Textures/"+List) as Texture;
        yield return BaseTextures;
        this.One = false;
        GM = GameObject.Find("Main").GetComponent<GameManage>();
        AC01 = Resources.Load("Audio/"+List) as AudioClip;
        if (this.AC01 != null)
        {
            AS01.clip = this.AC01;
        }

        this.isMove = false;

        GM.stopAll();
        GM.ShowNameTag(this.Name);
        // BasePos is this same transform, so BasePos.parent serves as the resting point.
        BasePos = this.transform;

        BaseMaterial.mainTexture = this.BaseTextures;
        this.Child0.gameObject.GetComponent<Renderer>().material = this.BaseMaterial;

        Child0.transform.gameObject.SetActive(true);
        AS01.Play();
        // Starts half a unit below the parent before Update eases it back.
        this.transform.position = BasePos.parent.position - Vector3.up * 0.5f;
    }

    void Update()
    {
        if (isMove && BB != null)//移动到目的地
        {
            transform.position = Vector3.Lerp(transform.position, BB.position, 0.2f);
            //判断是否到达选择位置
            if (Vector3.Distance(transform.position, BB.position) < 0.3f)
            {
                // One stops Play01 from repeating on later frames while the item sits at the
                // target.
                if (One == false)
                {
                    Play01();
                }
            }
        }
        else//回到初始位置 
        {
            transform.localPosition = Vector3.Lerp(transform.localPosition, Vector3.zero, 0.1f);
        }

        if (transform.parent == null && isMove == false)
        {
            Destroy(transform.gameObject);
        }
    }

    void Play01()
    {
        //波浪效果
        Transform wave = BB.parent.GetChild(1);
        Animation waveAnimation = wave.transform.GetComponent<Animation>();
        if (waveAnimation != null && One == false)
        {
            One = true;
            waveAnimation.Play("BBanimation");

            GM.play2(this.Tag, wave.transform);

            Destroy(transform.gameObject, 1f);
            //重播下面的东西
            Animator animator = wave.transform.parent.GetComponent<Animator>();
            if (animator != null)
            {
                animator.Rebind();
            }
        }
    }
}
