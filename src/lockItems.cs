/*
 * Shop item that is either owned or for sale. Ownership is stored in PlayerPrefs as item plus
 * itemNumber equal to 1, and money is stored as currency. Selecting an owned item calls the
 * matching costumeselector method, while selecting an unowned one fills and opens a shared confirm
 * popup and copies this item's number and cost into puConfirm. unlockItem, run on that popup
 * instance, spends the money, and causeReset then makes every other active lockItems reload, so
 * the bought item hides its renderer.
 */
using System;
using UnityEngine;

[System.Serializable]
public class lockItems : MonoBehaviour
{
    public costumeselector selector;
    public int locked;
    public int itemNumber;
    public int cost;
    public GameObject popupConfirm;
    public TextMesh confirmText;
    public lockItems puConfirm;
    public faceAnimations guyFace;
    public GameObject pricetag;
    public int currency;
    public TextMesh currencyGUI;
    /// <summary>
    /// Filled only by causeReset.
    /// </summary>
    lockItems[] lockScripts;
    /// <summary>
    /// When false, Start and resetLocks leave the renderer untouched.
    /// </summary>
    public bool needsReset = true;

    public virtual void Start()
    {
        // GetInt returns 0 for a missing key, so an item never bought reads as 0.
        locked = PlayerPrefs.GetInt("item" + itemNumber);
        currency = PlayerPrefs.GetInt("currency");

        if (needsReset)
        {
            if (locked == 1)
                gameObject.renderer.enabled = false;
        }
    }

    public virtual void causeReset()
    {
        // FindObjectsOfType returns only active objects, so items in inactive menus are not
        // refreshed here.
        lockScripts = (System.Array.ConvertAll<object, lockItems>(UnityEngine.Object.FindObjectsOfType(typeof(lockItems)), delegate(object o)
        {
            return (lockItems)o;
        }));
        foreach (lockItems item in lockScripts)
        {
            // The instance running this is skipped, so the popup keeps the item values copied into
            // it.
            if (item != this)
                item.resetLocks();
        }
    }

    public virtual void resetLocks()
    {
        if (needsReset)
        {
            currency = PlayerPrefs.GetInt("currency");
            locked = PlayerPrefs.GetInt("item" + itemNumber);
            if (locked == 1)
                gameObject.renderer.enabled = false;

        }
    }

    /// <summary>
    /// Numbers pair up, with odd numbers calling s methods and even numbers calling h methods, e.g.
    /// 5 goes to s3 and 6 to h3; 27 and 28 jump to s15 and h15. An owned number outside 1 to 28
    /// does nothing.
    /// </summary>
    public virtual void selecyItem()
    {
        if (locked == 1)
        {
            if (itemNumber == 1)
                selector.s1();

            if (itemNumber == 2)
                selector.h1();

            if (itemNumber == 3)
                selector.s2();

            if (itemNumber == 4)
                selector.h2();

            if (itemNumber == 5)
                selector.s3();

            if (itemNumber == 6)
                selector.h3();

            if (itemNumber == 7)
                selector.s4();

            if (itemNumber == 8)
                selector.h4();

            if (itemNumber == 9)
                selector.s5();

            if (itemNumber == 10)
                selector.h5();

            if (itemNumber == 11)
                selector.s6();

            if (itemNumber == 12)
                selector.h6();

            if (itemNumber == 13)
                selector.s7();

            if (itemNumber == 14)
                selector.h7();

            if (itemNumber == 15)
                selector.s8();

            if (itemNumber == 16)
                selector.h8();

            if (itemNumber == 17)
                selector.s9();

            if (itemNumber == 18)
                selector.h9();

            if (itemNumber == 19)
                selector.s10();

            if (itemNumber == 20)
                selector.h10();

            if (itemNumber == 21)
                selector.s11();

            if (itemNumber == 22)
                selector.h11();

            if (itemNumber == 23)
                selector.s12();

            if (itemNumber == 24)
                selector.h12();

            if (itemNumber == 25)
                selector.s13();

            if (itemNumber == 26)
                selector.h13();

            if (itemNumber == 27)
                selector.s15();

            if (itemNumber == 28)
                selector.h15();



        }

        // A locked value other than 0 or 1 does nothing.
        if (locked == 0)
            isLocked();

    }

    public virtual void isLocked()
    {
        popupConfirm.gameObject.SetActiveRecursively(true);
        iTweenEvent.GetEvent(popupConfirm, "pop").Play();
        // Concatenation turns cost into its decimal text, e.g. 150 becomes "150".
        confirmText.text = string.Empty + cost;
        // One popup instance can buy whichever item opened it because these values are copied on
        // every open.
        puConfirm.itemNumber = itemNumber;
        puConfirm.cost = cost;


        Debug.Log("this item is locked dude!");



    }

    public virtual void unlockItem()
    {
        // Re-read because another purchase may have changed the balance since Start.
        currency = PlayerPrefs.GetInt("currency");
        // Equal amounts are accepted. With currency 200 and cost 150, 50 is saved and shown; with
        // currency 100 and cost 150 the else branch frowns and nothing is saved.
        if (currency >= cost)
        {
            currency -= cost;
            currencyGUI.text = string.Empty + currency;
            PlayerPrefs.SetInt("currency", currency);
            PlayerPrefs.SetInt("item" + itemNumber, 1);
            locked = 1;
            popupConfirm.gameObject.SetActiveRecursively(false);
            guyFace.oooh();
            // Runs after item is saved as 1, so the real shop item reloads as owned and hides its
            // renderer.
            causeReset();
        }
        else
        {
            if (currency < cost)
            {
                guyFace.frown();
                Debug.Log("not enough cash there little dude!");

            }

        }
    }

    public virtual void closePUConfrim()
    {
        popupConfirm.gameObject.SetActiveRecursively(false);
    }
}
