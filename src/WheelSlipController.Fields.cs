/*
 * Holds the car's state: four wheel colliders, the four mesh transforms that follow them, baseline
 * and slip friction stiffness values, and the speed that Update computes.
 */
using UnityEngine;

public partial class WheelSlipController : MonoBehaviour
{
    public WheelCollider wheelFL;
    public WheelCollider wheelFR;
    public WheelCollider wheelRL;
    public WheelCollider wheelRR;
    public Transform wheelFLTrans;
    public Transform wheelFRTrans;
    public Transform wheelRLTrans;
    public Transform wheelRRTrans;
    public float myForwardFriction;
    public float mySidewayFriction;
    public float slipForwardFriction;
    public float slipSidewayFriction;
    public float currentSpeed;
}
