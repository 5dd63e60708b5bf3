/*
 * Holds one GameObject per flag and switches on the one that matches a name passed to CurrentFlag,
 * which FlagItem calls on pickup. Names Flag_1 through Flag_24 map in field order, so Flag_1
 * activates arg and Flag_24 activates usa. Nothing here deactivates a flag, so caught flags stay
 * shown. The first instance is kept in fms and later copies are destroyed, but it is not kept
 * across scene loads.
 */
using UnityEngine;

public class FlagManager : MonoBehaviour
{
    public static FlagManager fms;

    /// <summary>
    /// Assigned in the Inspector; a field left unassigned throws when its flag name arrives.
    /// </summary>
    public GameObject arg, ara, ale, bra, chi, chn, din, egi, esp, fra, hol, irk, irn, isr, ita, jap, kdn, kds, mex, por, qat, rsa, rus, usa;

    private void Awake()
    {
        if (fms == null)
        {
            fms = this;
        }

        else if (fms != this)
        {
            // Only the duplicate's object is destroyed; fms keeps pointing at the first instance.
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Matching uses ordinal Equals, so case must match exactly; names outside the list, such as
    /// Flag_0 or Flag_25, fall through with no effect, and a null flag throws.
    /// </summary>
    public void CurrentFlag(string flag)
    {
        if(flag.Equals("Flag_1"))
        {
            arg.SetActive(true);
        }
        else if(flag.Equals("Flag_2"))
        {
            ara.SetActive(true);
        }
        else if(flag.Equals("Flag_3"))
        {
            ale.SetActive(true);
        }
        else if(flag.Equals("Flag_4"))
        {
            bra.SetActive(true);
        }
        else if(flag.Equals("Flag_5"))
        {
            chi.SetActive(true);
        }
        else if(flag.Equals("Flag_6"))
        {
            chn.SetActive(true);
        }
        else if (flag.Equals("Flag_7"))
        {
            din.SetActive(true);
        }
        else if (flag.Equals("Flag_8"))
        {
            egi.SetActive(true);
        }
        else if (flag.Equals("Flag_9"))
        {
            esp.SetActive(true);
        }
        else if (flag.Equals("Flag_10"))
        {
            fra.SetActive(true);
        }
        else if (flag.Equals("Flag_11"))
        {
            hol.SetActive(true);
        }
        else if (flag.Equals("Flag_12"))
        {
            irk.SetActive(true);
        }
        else if (flag.Equals("Flag_13"))
        {
            irn.SetActive(true);
        }
        else if (flag.Equals("Flag_14"))
        {
            isr.SetActive(true);
        }
        else if (flag.Equals("Flag_15"))
        {
            ita.SetActive(true);
        }
        else if (flag.Equals("Flag_16"))
        {
            jap.SetActive(true);
        }
        else if (flag.Equals("Flag_17"))
        {
            kdn.SetActive(true);
        }
        else if (flag.Equals("Flag_18"))
        {
            kds.SetActive(true);
        }
        else if (flag.Equals("Flag_19"))
        {
            mex.SetActive(true);
        }
        else if (flag.Equals("Flag_20"))
        {
            por.SetActive(true);
        }
        else if (flag.Equals("Flag_21"))
        {
            qat.SetActive(true);
        }
        else if (flag.Equals("Flag_22"))
        {
            rsa.SetActive(true);
        }
        else if (flag.Equals("Flag_23"))
        {
            rus.SetActive(true);
        }
        else if(flag.Equals("Flag_24"))
        {
            usa.SetActive(true);
        }
    }
}
