/*
 * Chases a target with a NavMeshAgent once it is activated, and on touching the Player loads the
 * GameOver scene and changes shared counters. Start hides the object and turns off both the script
 * and its box collider. Move is private, so it is reached through Unity messaging; it re-enables
 * the script and collider. From then on, Update steers the agent toward the target every frame.
 */
using UnityEngine;

public class Boss : MonoBehaviour
{
    private bool dead_flag = false;
    public GameObject target;
    NavMeshAgent agent;
    Vector3 vec;

    //アニメーション
    private Animation _anim; 
    
    //音
    public AudioClip YakushinShout;
    public AudioClip YakushinVoice;
    AudioSource audioSource;

    // Use this for initialization
    void Start()
    {
        this.gameObject.SetActive(false);
        enabled = false;
        agent = GetComponent<NavMeshAgent>();
        _anim = GetComponent<Animation>();
        audioSource = gameObject.GetComponent<AudioSource>();
        GetComponent<BoxCollider>().enabled = false;
        audioSource.clip = YakushinShout;
    }

    void Move()
    {
        enabled = true;
        Debug.Log("厄神が来る！");
        GetComponent<BoxCollider>().enabled = true;
    }
    void OnTriggerEnter(Collider other)
    {  // リトライ
        if (other.gameObject.CompareTag("Player") && dead_flag == false)
        {
            // dead_flag guards this block, so repeated contacts load GameOver and change the
            // counters only once.
            Application.LoadLevelAsync("GameOver");
            Collection_count.Collect_Count--;
            dead_flag = true;
            Enemy.Dead++;
        }
    }

    // Update is called once per frame
    void Update()
    {

        agent.destination = target.transform.position;//案内人と言うオブジェクトの場所まで追跡
        GetComponent<Animation>()[GetComponent<Animation>().clip.name].time = GetComponent<Animation>().clip.length;
        GetComponent<Animation>()[GetComponent<Animation>().clip.name].speed = 1;
        _anim.Play("Run_Yakushin");
        audioSource.clip = YakushinVoice;
        
        
    }

}
