/*
 * Fires projectiles with a cooldown. Shoot only proceeds while canShoot is true. blowFlames clears
 * canShoot, plays the sound and attack animation and spawns a projectile. The resetShot coroutine
 * then sets canShoot again after timeToShoot seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class spaceProjectile : MonoBehaviour {
    public Rigidbody projectile;
    private bool canJump = true;
    public bool canShoot = true;
    public AudioSource shootSound;
    public bool keyboardEnabled;
    public Animation animationTarget;
    public int blastSpeed = 5;
    public GameObject target;
    public bool animates;
    public GameObject poof;
    public float timeToShoot = 0.5f;
    public GameObject flames;
    public float delayed;
    public SpacejetPack animScript;
    public bool bolt = true;
    public int extraDist;
    /// <summary>
    /// Deactivating the object stops its coroutines, so this restores shooting when a cooldown was
    /// cut short.
    /// </summary>
    public virtual void  OnEnable (){
        canShoot = true;
    }
    
    public virtual void  Start (){
        if (Application.platform == RuntimePlatform.IPhonePlayer){
            keyboardEnabled = false;
        }
    }
    
    public virtual void  blowFlames (){
        canShoot = false;
        shootSound.Play();
        animScript.attack();
        Rigidbody fireWave = null;
        // In bolt mode the shooter itself is rotated to match animScript.facing, and the
        // projectile is given speed along the local right. Facing 1 yaws 180 degrees, so a
        // blastSpeed of 5 becomes a world velocity of (-5, 0, 0). Any facing other than 0 or 1
        // spawns nothing.
        if (bolt){
            if (animScript.facing == 0) {
                print("shoot right");
                transform.eulerAngles = new Vector3(0, 0, 0);
                fireWave = (Rigidbody)(Instantiate(projectile, transform.position, transform.rotation));
                fireWave.velocity = transform.TransformDirection(Vector3.right * blastSpeed);
            }
            if (animScript.facing == 1) {
                print("shoot left");
                transform.eulerAngles = new Vector3(0, 180, 0);
                fireWave = (Rigidbody)(Instantiate(projectile, transform.position, transform.rotation));
                fireWave.velocity = transform.TransformDirection(Vector3.right * blastSpeed);
            }
        }
        // Without bolt, the projectile takes the shooter's current rotation and gets no velocity
        // here.
        if (!bolt){
                fireWave = (Rigidbody)(Instantiate(projectile, transform.position, transform.rotation));
        }
    }

    public virtual void  Shoot (){
        if (canShoot) {
            blowFlames();
            StartCoroutine(resetShot());
        }
    }
    
    public virtual IEnumerator  resetShot (){
        yield return new WaitForSeconds(timeToShoot);
        canShoot = true;
    }
    public virtual void changeBoltSpeed(){
        blastSpeed = 35;
    }
    public virtual void  Main (){
    }
}
