using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SkillUIEffect : MonoBehaviour
{
    public GameObject gameBase;
    [SerializeField] public GameObject skillCharge;
    [SerializeField] public GameObject explosionEffect;
    [SerializeField] public GameObject energyFullEffect;
    [SerializeField] public GameObject ringEffect;
    private GameObject ringeffect;
    private GameObject chargeeffect;
    private GameObject energyeffect;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void ClickEffect()
    {
        // Each tap spawns a new ring; only the latest is kept here.
        ringeffect = Instantiate(ringEffect, transform.position, Quaternion.identity);
        ringeffect.transform.SetParent(transform);
    }

    public void SkillCharge()
    {
        // Only one charging effect exists at a time; repeated calls while it is alive do nothing.
        // Unity's null check also treats a destroyed object as null, so a new one can spawn after
        // removal.
        if (chargeeffect == null)
        {
            chargeeffect = Instantiate(skillCharge, transform.position, Quaternion.identity);
            chargeeffect.transform.SetParent(transform);
        }
        
    }

    public void EnergyFull()
    {
        // Not parented, so it stays in place if this object moves. An earlier effect is removed
        // first, as the new one takes its only reference.
        RemoveenergyCharge();
        energyeffect = Instantiate(energyFullEffect, transform.position, Quaternion.identity);
    }

    public void ExplosionEffect()
    {
        Instantiate(explosionEffect, gameBase.transform.position, Quaternion.identity);
    }

    public void RemoveSkillCharge()
    {
        if (chargeeffect != null)
        {
            Destroy(chargeeffect);
        } 
    }

    public void RemoveenergyCharge()
    {
        if (energyeffect != null)
        {
            Destroy(energyeffect);
        } 
    }
}
