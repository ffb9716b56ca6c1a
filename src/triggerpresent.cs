/*
 * Handles pickups whose kind is set by flags, storing collected presents in PlayerPrefs per player
 * and level. Awake reads the player and level strings. Start builds the save key and recolours an
 * item already collected. OnTriggerEnter sends the Player-tagged object a message for each
 * matching flag. The present/heart and freeGuy/candy/spaceOrb groups are if-else chains, but the
 * other flags are tested separately. Because Destroy is deferred to the end of the frame, several
 * flags can act in one entry.
 */
using UnityEngine;

[System.Serializable]
public class triggerpresent : MonoBehaviour {
    public bool present;
    public bool candy;
    public bool heart;
    public bool collectable;
    public bool dragonCustume;
    public bool vdayHeart;
    public bool freeGuy;
    public int gotten;
    public int clipNumber;
    public string clipInstance;
    public string gotoLevel;
    public GameObject soulPoof;
    public GameObject thePoof;
    public bool submarine;
    public bool coptor;
    public bool sled;
    public bool powerDown;
    public bool powerDownStays;
    public GameObject lightNorm;
    public GameObject lightAlt;
    public bool snowSwitchOn;
    public bool snowSwitchOff;
    public GameObject snow;
    public bool coptorStays;
    public bool fuel;
    public bool spaceOrb;
    public string player;
    public bool owc;
    public virtual void Awake (){
        player = PlayerPrefs.GetString("player");	
        // With owc set, the stored level is ignored and the level string is fixed to 1000.
        if (!owc)
        gotoLevel = PlayerPrefs.GetString("gotoLevel");
        else if (owc)
        gotoLevel = "1000";	
    }
    
    public virtual void  Start (){
        clipInstance ="clip" + clipNumber + gotoLevel;
        // The key is the player string followed by clip, clipNumber and gotoLevel. For example,
        // player p, clipNumber 3 and level 1000 give pclip31000. The current gotten value is the
        // default when nothing is stored.
        gotten = PlayerPrefs.GetInt(string.Empty + player + clipInstance, gotten);
        if (gotten == 1) {
            collectable = false;
            // GetComponentsInChildren includes this object's own Transform, so this object and
            // every child are tinted, and each of them needs a renderer.
            Component[] children = gameObject.GetComponentsInChildren(typeof(Transform));
            
            foreach (Transform child  in  children){
                // Each channel is set in its own read-modify-write step, so every material ends at
                // r 0, g 0.5, b 1, alpha 1.
                Color red = child.renderer.material.color;
                red.r = 0;
                child.renderer.material.color = red;
                Color green = child.renderer.material.color;
                green.g = 0.5f;
                child.renderer.material.color = green;
                Color blue = child.renderer.material.color;
                blue.b = 1;
                child.renderer.material.color = blue;
                Color alpha = child.renderer.material.color;
                alpha.a = 1;
                child.renderer.material.color = alpha;
            }
        }
    }
    
    public virtual void  OnTriggerEnter ( Collider  other  ){
        if (other.gameObject.CompareTag("Player")){
            // A collectable present sends Present, spawns both poofs and saves gotten as 1. An
            // already collected present sends PresentGotten with only the plain poof, and saves 1
            // again.
            if (present && collectable) {
                other.gameObject.SendMessage("Present");
                Instantiate(thePoof, transform.position, transform.rotation);
                Instantiate(soulPoof, transform.position, transform.rotation);
                gotten = 1;
                PlayerPrefs.SetInt(string.Empty + player + clipInstance, gotten);	
                Destroy(gameObject);
            } else if (present && !collectable) {
                Instantiate(thePoof, transform.position, transform.rotation);
                other.gameObject.SendMessage("PresentGotten");
                gotten = 1;
                PlayerPrefs.SetInt(string.Empty + player + clipInstance, gotten);	
                Destroy(gameObject);				
            } else if (heart){
                other.gameObject.SendMessage("heart");
                Instantiate(thePoof, transform.position, transform.rotation);
                Destroy(gameObject);
            }
            if (vdayHeart){
                other.gameObject.SendMessage("vheart");
                Instantiate(thePoof, transform.position, transform.rotation);
                Destroy(gameObject);
            }
            // Fuel is not destroyed, so each new entry refuels again and spawns another poof.
            if (fuel){
                other.gameObject.SendMessage("fuelUp");
                Instantiate(thePoof, transform.position, transform.rotation);				
            }
            if (submarine){
                if (snowSwitchOff)
                snowOff();
                other.gameObject.SendMessage("submarineCostume");
                Destroy(gameObject);
            }
            // coptorStays and powerDownStays send their message without removing the pickup, so
            // they act on every entry.
            if (coptorStays)
            other.gameObject.SendMessage("coptorCostume");
            if (coptor){
                other.gameObject.SendMessage("coptorCostume");
                Destroy(gameObject);
            }
            if (sled){
                other.gameObject.SendMessage("sled");
                Destroy(gameObject);
            }			
            if (dragonCustume){
                other.gameObject.SendMessage("dragonCostume");
                other.gameObject.SendMessage("setDragonGame");
                Destroy(gameObject);
            }
            if (powerDown){
                if (snowSwitchOn)
                snowOn();
                other.gameObject.SendMessage("nodragonCostume");
                Destroy(gameObject);
            }
            if (powerDownStays)
            other.gameObject.SendMessage("nodragonCostume");
            if (freeGuy){
                other.gameObject.SendMessage("freeGuy");
                Instantiate(soulPoof, transform.position, transform.rotation);
                Destroy(gameObject);
            } else if (candy){
                other.gameObject.SendMessage("Candy");
                Instantiate(soulPoof, transform.position, transform.rotation);
                Destroy(gameObject);
            } else if (spaceOrb){
                other.gameObject.SendMessage("Candy");
                Instantiate(soulPoof, transform.position, transform.rotation);
                // A space orb gives candy like a regular candy but removes its parent object, so
                // it needs a parent.
                Destroy(transform.parent.gameObject);
            }
        }
    }
    
    public virtual void  normalLight (){
        // The two lights are kept opposite: switching one on switches the other off.
        lightNorm.gameObject.SetActiveRecursively(true);
        lightAlt.gameObject.SetActiveRecursively(false);
    }
    
    
    public virtual void  altLight (){
        lightNorm.gameObject.SetActiveRecursively(false);
        lightAlt.gameObject.SetActiveRecursively(true);
    }
    
    public virtual void  snowOff (){
        // The snow object is looked up by name on each call, and its legacy particle emitter is
        // stopped here and restarted by snowOn.
        snow = GameObject.Find("snow");
        snow.gameObject.particleEmitter.emit = false;		
    }
    
    public virtual void  snowOn (){
        snow = GameObject.Find("snow");
        snow.gameObject.particleEmitter.emit = true;
    }
    public virtual void Main (){
    }
}
