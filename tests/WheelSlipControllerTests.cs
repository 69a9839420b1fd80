/*
 * Builds cars with Program.BuildCar after storing a selection in PlayerPrefs, then checks wheel
 * stiffness, speed and mesh placement after Start, Update and SetRearSlip.
 */
using UnityEngine;
using Xunit;

// One class: PlayerPrefs is shared state, so these tests must not run in parallel.
public class WheelSlipControllerTests
{
    static WheelSlipController StartCar(int selection)
    {
        PlayerPrefs.SetInt("selection", selection);
        var car = Program.BuildCar(0.5f);
        // The front wheels start at 1, but they get this 0.7 back as their sideways baseline, so
        // the reversing test can tell a restored baseline from their untouched value.
        car.wheelRR.sidewaysFriction.stiffness = 0.7f;
        car.Start();
        return car;
    }

    static (float, float) Stiffness(WheelCollider wheel) => (wheel.forwardFriction.stiffness, wheel.sidewaysFriction.stiffness);

    static (float, float, float) Place(Transform mesh) => (mesh.position.x, mesh.position.y, mesh.position.z);

    [Fact]
    public void EachMeshSitsOnTheGroundOrHangsUnderItsOwnWheel()
    {
        var car = StartCar(1);
        // The wheel at 0.5 puts its mesh on the ground, one radius (0.35) up; the wheel raised to
        // 5 puts its mesh the suspension distance (0.2) below the wheel, at 4.8.
        car.wheelRL.transform.position = new Vector3(-1, 5, -1);
        car.Update();
        Assert.Equal((1f, 0.35f, 1f), Place(car.wheelFRTrans));
        Assert.Equal((-1f, 4.8f, -1f), Place(car.wheelRLTrans));
    }

    [Fact]
    public void FrontWheelsSlipWhileReversingAndGetTheBaselineBack()
    {
        var car = StartCar(1);
        car.wheelRR.rpm = -100;
        car.Update();
        Assert.Equal(-13f, car.currentSpeed);
        Assert.Equal((0.05f, 0.085f), Stiffness(car.wheelFL));
        Assert.Equal((0.05f, 0.085f), Stiffness(car.wheelFR));

        car.wheelRR.rpm = -1; // raw speed -0.126 rounds to 0
        car.Update();
        Assert.Equal((1f, 0.7f), Stiffness(car.wheelFL));
        Assert.Equal((1f, 0.7f), Stiffness(car.wheelFR));
    }

    [Fact]
    public void UpdateChangesNothingUnlessSelectionIsOne()
    {
        // With selection 0, Update leaves the speed, the stiffness values and the mesh untouched,
        // so the mesh stays at a new Transform's origin.
        var car = StartCar(0);
        car.wheelRR.rpm = -100;
        car.Update();
        Assert.Equal(0f, car.currentSpeed);
        Assert.Equal((1f, 1f), Stiffness(car.wheelFL));
        Assert.Equal((0f, 0f, 0f), Place(car.wheelFLTrans));
    }

    [Fact]
    public void SetRearSlipSetsBothRearWheelsOnly()
    {
        var car = StartCar(1);
        car.SetRearSlip(0.3f, 0.4f);
        Assert.Equal((0.3f, 0.4f), Stiffness(car.wheelRL));
        Assert.Equal((0.3f, 0.4f), Stiffness(car.wheelRR));
        Assert.Equal((1f, 1f), Stiffness(car.wheelFL));
        Assert.Equal((1f, 1f), Stiffness(car.wheelFR));
    }
}
