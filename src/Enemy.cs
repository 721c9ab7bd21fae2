/*
 * Controls a zombie that idles until it notices the player. A Player trigger entry, or glass_hit
 * within 100 units, plays a shout, turns off the trigger box, raises the static Found counter and
 * re-enables the script a second later through Move. Update then chases, stops or counts down
 * depending on distance. Pressing U during the countdown leads to deth and Disappearance, which
 * remove the zombie.
 */
using UnityEngine;
using UnityEngine.UI;

public class Enemy : MonoBehaviour {
    private bool dead_flag = false;
    public static int Found = 0;
    public static int Dead = 0;
    public GameObject target;
    NavMeshAgent agent;
    Vector3 vec;

    //アニメーション
    private Animation _anim; 
    
    //サウンド
    public AudioClip ZombieShout;
    public AudioClip ZombieVoice;
    public AudioClip ZombieUmeki;
    AudioSource audioSource;

    public float timer = 0f;
    
	// Use this for initialization
	void Start () {		
        // Turning the script off stops Update until Move runs, so the zombie stays idle in
        // Zombie_Stop.
        enabled = false;
        agent = GetComponent<NavMeshAgent>();
        _anim = GetComponent<Animation>();
        audioSource = gameObject.GetComponent<AudioSource>();
        //サウンドはコンポーネントアタッチしてなかったらエラーが出る
        GetComponent<Animation>()[GetComponent<Animation>().clip.name].time = GetComponent<Animation>().clip.length;
        GetComponent<Animation>()[GetComponent<Animation>().clip.name].speed = 1;
        _anim.Play("Zombie_Stop");
    }

    void OnTriggerEnter(Collider other)
    {
            //同じアニメーションを2回以上再生する時は一旦終了させる
            if (other.gameObject.CompareTag("Player"))
            {
                GetComponent<Animation>()[GetComponent<Animation>().clip.name].time = GetComponent<Animation>().clip.length;
                GetComponent<Animation>()[GetComponent<Animation>().clip.name].speed = 1;
                _anim.Play("Zombie_Shout");
                audioSource.clip = ZombieShout; audioSource.Play();
                // Turning the box off stops repeat notices until Update re-arms it after the
                // target is lost.
                GetComponent<BoxCollider>().isTrigger = false;
                GetComponent<BoxCollider>().enabled = false;
                // The one-second delay lets the shout play before the chase begins.
                Invoke("Move", 1.0f);
			  Found++;
            }
   }
    void Move()
    {
         enabled = true;
    }
    // Update is called once per frame
    void Update () {

        // Distance bands: 100 or more gives up and idles, 6 or less starts the countdown, and
        // anything in between chases.
        if (Vector3.Distance(target.transform.position, transform.position) >= 100)
        {
            Debug.Log("ストップ");
            agent.destination = transform.position;
            GetComponent<Animation>()[GetComponent<Animation>().clip.name].time = GetComponent<Animation>().clip.length;
            GetComponent<Animation>()[GetComponent<Animation>().clip.name].speed = 1;
            _anim.Play("Zombie_Stop");
            // Re-arming the trigger lets the zombie notice the player again; turning the script
            // off freezes Update until the next Move.
            GetComponent<BoxCollider>().isTrigger = true;
            GetComponent<BoxCollider>().enabled = true;
            enabled = false;
        }
        else if (Vector3.Distance(target.transform.position, transform.position) <= 6)
        {
            // timer grows only within 6 units; the chase branch resets it to zero, so stepping out
            // of range restarts the countdown.
            timer += Time.deltaTime;

            // With Syringe_on shown, the player gets a four-second countdown; without it, the else
            // branch loads GameOver at once.
            if (GameObject.Find("Syringe_on").GetComponent<Image>().enabled == true)
            {
                // These checks are not exclusive: at a timer of 2.5, both the first and second
                // blocks run, and the second hides Count3, so only Count2 stays visible.
                if (timer >= 1f)
                {
                    Debug.Log("3秒前");
                    GameObject.Find("Count3").GetComponent<Image>().enabled = true;
                    GameObject.Find("Count3").GetComponent<Animation>().Play("Countdown");
                }
                if (timer >= 2f)
                {
                    Debug.Log("2秒前");
                    GameObject.Find("Count2").GetComponent<Image>().enabled = true;
                    GameObject.Find("Count3").GetComponent<Image>().enabled = false;
                    GameObject.Find("Count2").GetComponent<Animation>().Play("Countdown");
                }
                if (timer >= 3f)
                {
                    Debug.Log("1秒前");
                    GameObject.Find("Count1").GetComponent<Image>().enabled = true;
                    GameObject.Find("Count2").GetComponent<Image>().enabled = false;
                    GameObject.Find("Count1").GetComponent<Animation>().Play("Countdown");
                }
                // dead_flag lets this fire once, so GameOver is requested and Dead raised only a
                // single time while Update keeps running.
                if (timer >= 4f && dead_flag == false)
                {
                    //死亡
                    Application.LoadLevelAsync("GameOver");
                    GameObject.Find("Count1").GetComponent<Image>().enabled = false;
                    dead_flag = true;
                    Dead++;
                }
                // Pressing U in range turns this script off, hides the syringe and countdown
                // images, and sends deth to this object.
                if (Input.GetKeyDown(KeyCode.U))
                {
                    Debug.Log("打った!!");
                    timer += Time.fixedTime;
                    timer = 0f;
                    enabled = false;
                    GameObject.Find("Syringe_on").GetComponent<Image>().enabled = false;
                    GameObject.Find("Count1").GetComponent<Image>().enabled = false;
                    GameObject.Find("Count2").GetComponent<Image>().enabled = false;
                    GameObject.Find("Count3").GetComponent<Image>().enabled = false;
                    this.SendMessage("deth");
                }



            }
            else if (dead_flag == false)
            {
            Application.LoadLevelAsync("GameOver");
            dead_flag = true;
            Dead++;
            }
        }
        else
        {
            // In the middle band the agent keeps chasing, and the countdown timer and images are
            // cleared.
            agent.destination = target.transform.position;//案内人と言うオブジェクトの場所まで追跡
            GetComponent<Animation>()[GetComponent<Animation>().clip.name].time = GetComponent<Animation>().clip.length;
            GetComponent<Animation>()[GetComponent<Animation>().clip.name].speed = 1;
            _anim.Play("Zombie_Run");
            audioSource.clip = ZombieVoice;
            timer = 0f;
            GameObject.Find("Count1").GetComponent<Image>().enabled = false;
            GameObject.Find("Count2").GetComponent<Image>().enabled = false;
            GameObject.Find("Count3").GetComponent<Image>().enabled = false;
        }
    }
    /// <summary>
    /// Plays the shout clip with the ZombieUmeki sound and destroys the whole object two seconds
    /// later through Disappearance.
    /// </summary>
    void deth()
    {
        GetComponent<Animation>()[GetComponent<Animation>().clip.name].time = GetComponent<Animation>().clip.length;
        GetComponent<Animation>()[GetComponent<Animation>().clip.name].speed = 1;
        _anim.Play("Zombie_Shout");
        audioSource.clip = ZombieUmeki; audioSource.Play();
        Invoke("Disappearance", 2.0f);
    }

    void Disappearance()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Public, so other scripts can alert this zombie; it acts like a Player trigger entry, but
    /// only within 100 units of the target.
    /// </summary>
    public void glass_hit()
    {
        if (Vector3.Distance(target.transform.position, transform.position) <= 100)

        {
            Debug.Log("ゾンビに気付かれた");
            GetComponent<Animation>()[GetComponent<Animation>().clip.name].time = GetComponent<Animation>().clip.length;
            GetComponent<Animation>()[GetComponent<Animation>().clip.name].speed = 1;
            _anim.Play("Zombie_Shout");
            audioSource.clip = ZombieShout; audioSource.Play();
            Found++;
            GetComponent<BoxCollider>().isTrigger = false;
            GetComponent<BoxCollider>().enabled = false;
            Invoke("Move", 1.0f);
        }        
    }

}
