/*
 * Holds the on-screen positions and sizes of three controls, fire, jump and pad, which are loaded
 * from PlayerPrefs at start. Each nudge method shifts a value by amount. The move methods write
 * their changed key straight away. The size methods change only the fields, which reach
 * PlayerPrefs when saveControls writes all twelve keys.
 */
using UnityEngine;

[System.Serializable]
public class setControls : MonoBehaviour
{
    /// <summary>
    /// Step applied by every nudge method; the constructor sets it to 5.
    /// </summary>
    public int amount;

    public int fireX;

    public int fireY;

    public int fireH;

    public int fireW;

    public int jumpX;

    public int jumpY;

    public int jumpH;

    public int jumpW;

    public int padX;

    public int padY;

    public int padH;

    public int padW;

    public setControls()
    {
        amount = 5;
    }

    public virtual void Start()
    {
        // Keys that were never saved read as 0, so a first run starts every control at position 0
        // with size 0.
        fireX = PlayerPrefs.GetInt("fireX");
        fireY = PlayerPrefs.GetInt("fireY");
        fireH = PlayerPrefs.GetInt("fireH");
        fireW = PlayerPrefs.GetInt("fireW");
        jumpX = PlayerPrefs.GetInt("jumpX");
        jumpY = PlayerPrefs.GetInt("jumpY");
        jumpH = PlayerPrefs.GetInt("jumpH");
        jumpW = PlayerPrefs.GetInt("jumpW");
        padX = PlayerPrefs.GetInt("padX");
        padY = PlayerPrefs.GetInt("padY");
        padH = PlayerPrefs.GetInt("padH");
        padW = PlayerPrefs.GetInt("padW");
    }

    /// <summary>
    /// Writes all twelve fields, including the sizes that the nudge methods leave unsaved.
    /// </summary>
    public virtual void saveControls()
    {
        PlayerPrefs.SetInt("fireX", fireX);
        PlayerPrefs.SetInt("fireY", fireY);
        PlayerPrefs.SetInt("fireH", fireH);
        PlayerPrefs.SetInt("fireW", fireW);
        PlayerPrefs.SetInt("jumpX", jumpX);
        PlayerPrefs.SetInt("jumpY", jumpY);
        PlayerPrefs.SetInt("jumpH", jumpH);
        PlayerPrefs.SetInt("jumpW", jumpW);
        PlayerPrefs.SetInt("padX", padX);
        PlayerPrefs.SetInt("padY", padY);
        PlayerPrefs.SetInt("padH", padH);
        PlayerPrefs.SetInt("padW", padW);
    }

    /// <summary>
    /// Adds amount to padY and saves it at once; for example, 100 becomes 105.
    /// </summary>
    public virtual void padXUp()
    {
        padY += amount;
        PlayerPrefs.SetInt("padY", padY);
    }

    public virtual void padXDown()
    {
        padY -= amount;
        PlayerPrefs.SetInt("padY", padY);
    }

    public virtual void padLeft()
    {
        padX -= amount;
        PlayerPrefs.SetInt("padX", padX);
    }

    public virtual void padRight()
    {
        padX += amount;
        PlayerPrefs.SetInt("padX", padX);
    }

    /// <summary>
    /// Grows height and width by the same amount, so their difference is kept; the new size is
    /// stored only when saveControls runs.
    /// </summary>
    public virtual void padSizeUp()
    {
        padH += amount;
        padW += amount;
    }

    /// <summary>
    /// Example: padH 20 and padW 30 with amount 5 become 15 and 25.
    /// </summary>
    public virtual void padXSizeDown()
    {
        padH -= amount;
        padW -= amount;
    }

    /// <summary>
    /// Follows the same pattern as the pad methods but for fireY; the jump methods repeat the
    /// pattern for the jump fields.
    /// </summary>
    public virtual void fireXUp()
    {
        fireY += amount;
        PlayerPrefs.SetInt("fireY", fireY);
    }

    public virtual void fireXDown()
    {
        fireY -= amount;
        PlayerPrefs.SetInt("fireY", fireY);
    }

    public virtual void fireLeft()
    {
        fireX -= amount;
        PlayerPrefs.SetInt("fireX", fireX);
    }

    public virtual void fireRight()
    {
        fireX += amount;
        PlayerPrefs.SetInt("fireX", fireX);
    }

    public virtual void fireSizeUp()
    {
        fireH += amount;
        fireW += amount;
    }

    public virtual void fireXSizeDown()
    {
        fireH -= amount;
        fireW -= amount;
    }

    public virtual void jumpXUp()
    {
        jumpY += amount;
        PlayerPrefs.SetInt("jumpY", jumpY);
    }

    public virtual void jumpXDown()
    {
        jumpY -= amount;
        PlayerPrefs.SetInt("jumpY", jumpY);
    }

    public virtual void jumpLeft()
    {
        jumpX -= amount;
        PlayerPrefs.SetInt("jumpX", jumpX);
    }

    public virtual void jumpRight()
    {
        jumpX += amount;
        PlayerPrefs.SetInt("jumpX", jumpX);
    }

    public virtual void jumpSizeUp()
    {
        jumpH += amount;
        jumpW += amount;
    }

    public virtual void jumpXSizeDown()
    {
        jumpH -= amount;
        jumpW -= amount;
    }

    public virtual void Main()
    {
    }
}
