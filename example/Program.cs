// Plays the Unity engine's part: stores the car selection, builds the car as its scene would,
// calls Start once and then Update once a frame, one frame for each rear-right wheel rpm given.
// Usage: dotnet run --project example -- SELECTION HEIGHT RPM...
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        var culture = CultureInfo.InvariantCulture;
        PlayerPrefs.SetInt("selection", int.Parse(args[0]));
        var car = BuildCar(float.Parse(args[1], culture));
        car.Start();
        for (int i = 2; i < args.Length; i++)
        {
            car.wheelRR.rpm = float.Parse(args[i], culture);
            car.Update();
            Console.WriteLine(string.Format(culture, "speed {0} stiffness {1}/{2} height {3}", car.currentSpeed,
                car.wheelFL.forwardFriction.stiffness, car.wheelFL.sidewaysFriction.stiffness, car.wheelFLTrans.position.y));
        }
    }

    // The car as its scene holds it: four wheels at height above the ground, each with its mesh.
    public static WheelSlipController BuildCar(float height)
    {
        var car = new WheelSlipController();
        car.wheelFL = BuildWheel(-1, height, 1);
        car.wheelFR = BuildWheel(1, height, 1);
        car.wheelRL = BuildWheel(-1, height, -1);
        car.wheelRR = BuildWheel(1, height, -1);
        car.wheelFLTrans = new Transform();
        car.wheelFRTrans = new Transform();
        car.wheelRLTrans = new Transform();
        car.wheelRRTrans = new Transform();
        return car;
    }

    static WheelCollider BuildWheel(float x, float height, float z)
    {
        var wheel = new WheelCollider { radius = 0.35f, suspensionDistance = 0.2f };
        wheel.forwardFriction.stiffness = 1f;
        wheel.sidewaysFriction.stiffness = 1f;
        wheel.transform.position = new Vector3(x, height, z);
        return wheel;
    }
}
