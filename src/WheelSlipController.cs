/*
 * Each frame, when the PlayerPrefs integer "selection" is 1, the code places four wheel meshes at
 * their WheelColliders' ground contact, derives a rounded speed from the rear-right wheel's rpm,
 * and softens the front wheels' friction while that speed is negative. Start runs SetValues first
 * so the normal stiffness values exist for ReverseSlip to restore.
 */
using UnityEngine;

[System.Serializable]
public partial class WheelSlipController : MonoBehaviour
{
    public virtual void Start()
    {
        SetValues();
    }

    public virtual void SetValues()
    {
        // These are read once, and only from the rear-right wheel; the restore path applies them
        // to the front wheels, so the front wheels end up with the rear-right stiffness rather
        // than their own starting values.
        myForwardFriction = wheelRR.forwardFriction.stiffness;
        mySidewayFriction = wheelRR.sidewaysFriction.stiffness;
        slipForwardFriction = 0.05f;
        slipSidewayFriction = 0.085f;
    }

    public virtual void Update()
    {
        // This is read every frame. Any other value, or a missing key (which returns 0), skips all
        // three steps, so the wheel meshes and friction stay as last set.
        if (PlayerPrefs.GetInt("selection") == 1)
        {
            wheelposition();
            Controle();
            ReverseSlip();
        }
    }

    public virtual void Controle()
    {
        // kecepatan
        currentSpeed = 6f * wheelRR.radius * wheelRR.rpm * 60f / 1000f;
        // The sign follows rpm, so rolling backward gives a negative speed. For example, radius
        // 0.5 and rpm 100 give 6*0.5*100*60/1000 = 18.
        currentSpeed = Mathf.Round(currentSpeed);
    }


    public virtual void wheelposition()
    {
        RaycastHit hit;
        Vector3 pos;
        // The ray reaches radius plus suspension travel. On a hit, the mesh centre sits one radius
        // above the contact point; otherwise it hangs at full suspension extension.
        if (Physics.Raycast(wheelFL.transform.position, -wheelFL.transform.up, out hit, wheelFL.radius + wheelFL.suspensionDistance))
            pos = hit.point + wheelFL.transform.up * wheelFL.radius;
        else
            pos = wheelFL.transform.position - wheelFL.transform.up * wheelFL.suspensionDistance;
        wheelFLTrans.position = pos;

        if (Physics.Raycast(wheelFR.transform.position, -wheelFR.transform.up, out hit, wheelFR.radius + wheelFR.suspensionDistance))
            pos = hit.point + wheelFR.transform.up * wheelFR.radius;
        else
            pos = wheelFR.transform.position - wheelFR.transform.up * wheelFR.suspensionDistance;
        wheelFRTrans.position = pos;

        if (Physics.Raycast(wheelRL.transform.position, -wheelRL.transform.up, out hit, wheelRL.radius + wheelRL.suspensionDistance))
            pos = hit.point + wheelRL.transform.up * wheelRL.radius;
        else
            pos = wheelRL.transform.position - wheelRL.transform.up * wheelRL.suspensionDistance;

        wheelRLTrans.position = pos;

        if (Physics.Raycast(wheelRR.transform.position, -wheelRR.transform.up, out hit, wheelRR.radius + wheelRR.suspensionDistance))
            pos = hit.point + wheelRR.transform.up * wheelRR.radius;
        else
            pos = wheelRR.transform.position - wheelRR.transform.up * wheelRR.suspensionDistance;
        wheelRRTrans.position = pos;
    }


    public virtual void ReverseSlip()
    {
        // Zero counts as forward, so a stopped car gets the normal stiffness.
        if (currentSpeed < 0)
        {
            SetFrontSlip(slipForwardFriction, slipSidewayFriction);
        }
        else
        {
            SetFrontSlip(myForwardFriction, mySidewayFriction);
        }
    }

    public virtual void SetRearSlip(float currentForwardFriction, float currentSidewayFriction)
    {
        // WheelFrictionCurve is a struct, so each curve is copied, its stiffness changed, and the
        // copy assigned back; editing the property in place would not compile.
        WheelFrictionCurve curve = wheelRR.forwardFriction;
        curve.stiffness = currentForwardFriction;
        wheelRR.forwardFriction = curve;

        curve = wheelRL.forwardFriction;
        curve.stiffness = currentForwardFriction;
        wheelRL.forwardFriction = curve;

        curve = wheelRR.sidewaysFriction;
        curve.stiffness = currentSidewayFriction;
        wheelRR.sidewaysFriction = curve;

        curve = wheelRL.sidewaysFriction;
        curve.stiffness = currentSidewayFriction;
        wheelRL.sidewaysFriction = curve;
    }

    public virtual void SetFrontSlip(float currentForwardFriction, float currentSidewayFriction)
    {
        WheelFrictionCurve curve = wheelFR.forwardFriction;
        curve.stiffness = currentForwardFriction;
        wheelFR.forwardFriction = curve;

        curve = wheelFL.forwardFriction;
        curve.stiffness = currentForwardFriction;
        wheelFL.forwardFriction = curve;

        curve = wheelFR.sidewaysFriction;
        curve.stiffness = currentSidewayFriction;
        wheelFR.sidewaysFriction = curve;

        curve = wheelFL.sidewaysFriction;
        curve.stiffness = currentSidewayFriction;
        wheelFL.sidewaysFriction = curve;
    }
}
