/*
 * Drives an enemy that paces on a twelve second cycle and dies after enough hits. Start finds the
 * player object named dude and starts the cycle. stabPace and the makestab coroutine only set the
 * walkright, walkleft and stab flags, and Update turns those flags into movement and animation
 * each frame. A snowball message lowers health, and the death sequence sets shot, which freezes
 * Update until the object is removed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class snowstabber : MonoBehaviour {
    public bool follows;
    public bool oneWayLeft;
    public bool oneWayRight;
    public bool flightPath;
    public bool boss;
    public bool mount;
    public int health = 1;
		public GameObject particlePoof;
    public GameObject targetA;
    public GameObject targetB;
    public float speed = 0.1f;
    public Rigidbody mover;
    public Animation animationTarget;
    public bool shot;
    public AudioSource baddieHitSound;
    public GameObject self;
    public GameObject flatPoof;
    public bool walkright;
    public bool walkleft;
    public bool stab;
    public GameObject target;
    private Transform thisTransform;
    public int smoothTime = 2;
    public float xOffset = 1.0f;
    public float yOffset = 1.0f;
    private Vector2 velocity;
    public virtual void  Start (){
        thisTransform = transform;
        target = GameObject.Find("dude");
        if (flightPath) {
            animationTarget["attack"].wrapMode = WrapMode.Once;
            animationTarget["attack"].layer = 2;
        }
        startPacing();
    }
    
    public virtual void  startPacing (){
        // Runs stabPace with no delay and then every 12 seconds. The three 3 second waits in
        // makestab cover 9 of those seconds, and the stab set at the end holds for the rest until
        // the next call.
        InvokeRepeating("stabPace", 0, 12);
    }
    
    public virtual void  stabPace (){
        walkright = true;
        walkleft = false;
        stab = false;
        StartCoroutine(makestab());
    }
    
    public virtual IEnumerator  makestab (){
        yield return new WaitForSeconds(3);
        stab = true;
        walkright = false;
        walkleft = false;
        yield return new WaitForSeconds(3);
        stab = false;
        walkright = false;
        walkleft = true;
        yield return new WaitForSeconds(3);
        stab = true;
        walkright = false;
        walkleft = false;
    }
    
    public virtual void  Update (){
        if (!shot) {
            // Flags are checked in the order walkleft, walkright, stab, flightPath, so only the
            // first one that is set acts in a frame.
            if (walkleft) {
                // smoothTime acts as a speed in units per second. At 2, three seconds of walking
                // moves about 6 units, so the left walk roughly undoes the right walk within each
                // cycle.
                transform.position += new Vector3 (-smoothTime, 0, 0) * Time.deltaTime;
                animationTarget.Blend("run");
                transform.eulerAngles = new Vector3(0, 270, 0);
            } else if (walkright) {
                transform.position += new Vector3 (smoothTime, 0, 0) * Time.deltaTime;
                animationTarget.Blend("run");
                transform.eulerAngles = new Vector3(0, 90, 0);
            } else if (stab) {
                animationTarget.Blend("attack");
            } else if (flightPath) {
                // A sinusoidal factor for interpolation, ranges between [0..1], representing the lerp factor.
                var factor = Mathf.Cos (Time.time * speed * 2 * Mathf.PI) * 0.5f + 0.5f;
                // Do the interpolation.
                transform.position = targetA.transform.position * factor + targetB.transform.position * (1 - factor);
            }
        }
    }
    
    public virtual void  flyRight (){
        animationTarget.Play("Take 001");
        transform.eulerAngles = new Vector3(0, 270, 0);
    }
    
    public virtual void  flyLeft (){
        animationTarget.Play("Take 001");
        transform.eulerAngles = new Vector3(0, 90, 0);
    }
    
    public virtual IEnumerator  snowball ( int  damage  ){
        // The score component is fetched on every hit, so the dude object must carry a
        // scoreKeeper, though boss points are only awarded on death.
        scoreKeeper scoring = (scoreKeeper)target.GetComponent(typeof(scoreKeeper));
        baddieHitSound.Play();
        health = health - damage;
        // Health 1 with damage 1 dies on the first hit; shot stops Update before the shrink and
        // poofs, and keeps later hits from running the death again.
        if (health < 1 && !shot) {
            shot = true;
            yield return new WaitForSeconds(0.1f);
            // The shrink tween is found by name on self. The flat poof appears at once, while the
            // particle poof and the score wait a further 0.5 seconds.
            iTweenEvent.GetEvent(self, "shrink").Play();
            GameObject poof2 = (GameObject)Instantiate(flatPoof, transform.position, Quaternion.identity);
            yield return new WaitForSeconds(0.5f);
            GameObject poofOne = (GameObject)Instantiate(particlePoof, transform.position, Quaternion.identity);
            scoring.baddiePointBoss();
            Destroy(gameObject);
        }
        yield break;
    }
    
    
    public virtual IEnumerator  OnDeath (){
        // Plays the same shrink as a fatal hit, but without sound, effects or score, and removes
        // the object one second later.
        iTweenEvent.GetEvent(self, "shrink").Play();
        yield return new WaitForSeconds(1);
        Destroy(gameObject);
        yield break;
    }
    public virtual void Main (){
    }
}
