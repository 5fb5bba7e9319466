/*
 * Drives the car-signal components frame by frame and checks what they show. Each test builds
 * GameObjects with a Rigidbody, an RCCCarControllerV2 and a VehicleSignalManager or
 * VehicleAdditionBrake. It then sets driver inputs and velocity, advances EngineHost frames, and
 * reads bulb visibility, transform angles, UI text, material emission or audio state. Small static
 * builders put the scene pieces together, and two readers turn that state into assertions. Some
 * checks read state straight after a manager call without running a frame, so they rely on those
 * calls applying at once.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Signal = VehicleSignalFlag.SignalType;

/// <summary>
/// Vehicle signals, dashboard and brake assist: VehicleSignalManager, VehicleSignalWiperFlag and
/// VehicleAdditionBrake on a car built as a scene holds it (RCC controller, Rigidbody, lamp children).
/// The test plays the driver by setting the controller's inputs and the Rigidbody's velocity.
/// </summary>
public class VehicleTests : EngineTest
{
	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		// Passing false keeps the child's local transform at identity, so a child's angles start
		// at zero relative to its parent.
		go.transform.SetParent(parent.transform, false);
		return go;
	}

	/// <summary>A lamp: a flag with one bulb child, which is shown while the lamp is lit.</summary>
	static VehicleSignalFlag Lamp(GameObject parent, Signal type)
	{
		GameObject go = Child(parent, type.ToString());
		// The bulb must be added before any other child, because Lit reads child 0.
		Child(go, "Bulb");
		VehicleSignalFlag flag = go.AddComponent<VehicleSignalFlag>();
		flag.signalType = type;
		return flag;
	}

	static bool Lit(VehicleSignalFlag lamp)
	{
		// A lamp counts as lit only through its bulb's own active flag, whatever the flag
		// component's own state.
		return lamp.transform.GetChild(0).gameObject.activeSelf;
	}

	static VehicleSignalManager Car(GameObject go, out RCCCarControllerV2 rcc, out Rigidbody body)
	{
		body = go.AddComponent<Rigidbody>();
		rcc = go.AddComponent<RCCCarControllerV2>();
		VehicleSignalManager manager = go.AddComponent<VehicleSignalManager>();
		manager.userCar = rcc;
		return manager;
	}

	/// <summary>A head-beam group with lamps off, low, high and a plain head light, in that order.</summary>
	static VehicleSignalFlag[] HeadBeams(GameObject car)
	{
		GameObject group = Child(car, "HeadBeams");
		VehicleSignalFlag[] lamps = { Lamp(group, Signal.HeadLightOff), Lamp(group, Signal.HeadLightLowBeam),
			Lamp(group, Signal.HeadLightHighBeam), Lamp(group, Signal.HeadLight) };
		// The order of the list is the index the head-beam state selects, which is why the tests
		// address beams[0..3] by state.
		group.AddComponent<VehicleSignalHeadBeamFlag>().headBeamStates.AddRange(lamps);
		return lamps;
	}

	static Transform Wiper(GameObject car)
	{
		VehicleSignalWiperFlag wiper = Child(car, "Wiper").AddComponent<VehicleSignalWiperFlag>();
		// The wiper turns its own transform, and showValue is the angle it sweeps to, 90 degrees
		// about z.
		wiper.itemRoot = wiper.transform;
		wiper.showValue = new Vector3(0, 0, 90);
		return wiper.transform;
	}

	static void AssertAngle(float expected, Transform t)
	{
		// This folds the difference into the range -180 to 180, so equivalent Euler readings
		// match. For an expected -120 and a reading of 240: (360 % 360 + 540) % 360 - 180 = 0.
		// Adding 540 keeps the left operand positive, because C# % keeps the sign of a negative
		// difference.
		Assert.True(Mathf.Abs(((t.localEulerAngles.z - expected) % 360 + 540) % 360 - 180) < 0.1f, "angle " + t.localEulerAngles.z + ", expected " + expected);
	}

	[Fact]
	public void SignalManagerFollowsDrivingInputs()
	{
		GameObject go = new GameObject("Car");
		VehicleSignalFlag brake = Lamp(go, Signal.BrakingLight);
		VehicleSignalFlag reverse = Lamp(go, Signal.ReverseLight);
		VehicleSignalFlag left = Lamp(go, Signal.TurnLeftIndicator);
		VehicleSignalFlag right = Lamp(go, Signal.TurnRightIndicator);
		// The controller's defaults leave automatic turn indicators on, which the steering check
		// below depends on.
		VehicleSignalManager car = Car(go, out RCCCarControllerV2 rcc, out Rigidbody body);
		AudioSource beeper = go.AddComponent<AudioSource>();
		car.reverseAudio = beeper;
		// The car faces world +x, so its forward travel is along x.
		go.transform.rotation = Quaternion.Euler(0, 90, 0);
		EngineHost.RunFrame();
		Assert.False(Lit(brake) || Lit(reverse) || Lit(left) || Lit(right));

		rcc.gasInput = 1;
		rcc.steerInput = -1;
		body.velocity = new Vector3(5, 0, 0);
		EngineHost.RunFrame();
		// Steering left with gas while moving forward lights only the left indicator.
		Assert.True(Lit(left));
		Assert.False(Lit(right) || Lit(brake) || Lit(reverse));

		// Reverse gas while rolling forward brakes.
		rcc.gasInput = -1;
		rcc.steerInput = 0;
		EngineHost.RunFrame();
		Assert.True(Lit(brake));
		Assert.False(Lit(left) || Lit(reverse));

		// Rolling backwards along x with reverse gas lights the reverse lamp and starts the
		// beeper.
		body.velocity = new Vector3(-2, 0, 0);
		EngineHost.RunFrame();
		Assert.True(Lit(reverse) && beeper.isPlaying);
		Assert.False(Lit(brake));

		// Stopped with no gas: reverse stays on; steering alone sets no indicator.
		body.velocity = Vector3.zero;
		rcc.gasInput = 0;
		rcc.steerInput = -1;
		EngineHost.RunFrame();
		Assert.True(Lit(reverse) && beeper.isPlaying);
		Assert.False(Lit(left) || Lit(brake));

		// Forward gas while rolling back brakes; reverse ends once the car moves forward.
		rcc.gasInput = 1;
		rcc.steerInput = 0;
		// Velocity is set again here because the previous frame left it at zero, and the brake
		// check needs backward travel.
		body.velocity = new Vector3(-2, 0, 0);
		EngineHost.RunFrame();
		Assert.True(Lit(brake) && Lit(reverse));
		body.velocity = new Vector3(2, 0, 0);
		EngineHost.RunFrame();
		// Forward travel clears reverse and the beeper together, and brake goes out because gas
		// now matches the direction.
		Assert.False(Lit(reverse) || beeper.isPlaying || Lit(brake));
	}

	[Fact]
	public void SignalManagerFeedsDashboardGauges()
	{
		VehicleSignalManager car = Car(new GameObject("Car"), out RCCCarControllerV2 rcc, out Rigidbody body);
		GameObject ui = new GameObject("Dashboard");
		VehicleDashboardInfo dash = ui.AddComponent<VehicleDashboardInfo>();
		dash.speedNeedle = Child(ui, "SpeedNeedle").transform;
		dash.speedText = Child(ui, "Speed").AddComponent<Text>();
		dash.rpmNeedle = Child(ui, "RpmNeedle").transform;
		dash.rpmText = Child(ui, "Rpm").AddComponent<Text>();
		dash.waterFill = Child(ui, "Water").AddComponent<Image>();
		dash.waterFill.fillAmount = 1;
		dash.gearText = Child(ui, "Gear").AddComponent<Text>();
		dash.gearText.text = "N";
		car.uIDashboards.Add(dash);

		rcc.speed = 60;
		rcc.engineRPM = 9000;
		EngineHost.RunFrame();
		// 60 km/h shows as 60°, and 30.4 km/h below shows as 89.6°. The expected speed needle
		// therefore turns back one degree per km/h from 120°.
		Assert.Equal("60", dash.speedText.text);
		AssertAngle(60, dash.speedNeedle);
		// Above the gauge's maximum the needle stops at the end.
		Assert.Equal("9000", dash.rpmText.text);
		AssertAngle(-120, dash.rpmNeedle);
		// The water gauge and the gear text were preset to other values, so these checks prove the
		// frame overwrote them.
		Assert.Equal(0f, dash.waterFill.fillAmount);
		Assert.Equal("1", dash.gearText.text);

		rcc.speed = 30.4f;
		rcc.engineRPM = 2000;
		EngineHost.RunFrame();
		// The speed text shows a whole number, so 30.4 reads "30".
		Assert.Equal("30", dash.speedText.text);
		AssertAngle(89.6f, dash.speedNeedle);
		// 2000 rpm at 60° and a clamp at -120° fit 0.03° per rpm from 120°, so the end of the
		// gauge is reached at 8000 rpm.
		AssertAngle(60, dash.rpmNeedle);
	}

	[Fact]
	public void SignalManagerDrivesExtraManagers()
	{
		GameObject go = new GameObject("Car");
		VehicleSignalFlag brake = Lamp(go, Signal.BrakingLight);
		VehicleSignalManager car = Car(go, out RCCCarControllerV2 rcc, out Rigidbody body);
		car.alwaysKeepDashboardLightOn = false;
		// The trailer has no controller of its own: it only shows what the car's manager tells it.
		GameObject trailerGo = new GameObject("Trailer");
		VehicleSignalFlag trailerBrake = Lamp(trailerGo, Signal.BrakingLight);
		VehicleSignalFlag[] beams = HeadBeams(trailerGo);
		Transform wiper = Wiper(trailerGo);
		VehicleSignalManager trailer = trailerGo.AddComponent<VehicleSignalManager>();
		trailer.alwaysKeepDashboardLightOn = false;
		Material panel = new Material();
		trailer.dashBoardMaterials.Add(new DashBoardMaterial { material = panel });
		EngineHost.RunFrame();

		car.SetHeadBeamState(2);
		car.ToggleWiper(true);
		// The beam state and the wiper are set before the trailer is added. The asserts that
		// follow run with no frame in between, so adding the trailer must push the current state
		// to it at once.
		car.AddAdditionSignalManager(trailer);
		Assert.True(Lit(beams[2]));
		Assert.False(Lit(beams[0]));
		// No lightOnColor was given for this panel material, and a lit panel shows white.
		Assert.Equal(Color.white, panel.GetColor("_EmissionColor"));

		rcc.gasInput = -1;
		// With no rotation the car faces +z, so reverse gas here brakes against forward travel.
		body.velocity = new Vector3(0, 0, 5);
		EngineHost.RunFrames(10);
		Assert.True(Lit(trailerBrake));
		Assert.True(wiper.localEulerAngles.z > 10);

		// Moving on from state 2 wraps to state 0, beams off, and the panel turns black at once.
		car.NextHeadBeamState();
		car.ToggleWiper(false);
		Assert.True(Lit(beams[0]));
		Assert.False(Lit(beams[2]));
		Assert.Equal(Color.black, panel.GetColor("_EmissionColor"));
		// 45 frames give the trailer's wiper time to finish its sweep back to rest.
		EngineHost.RunFrames(45);
		AssertAngle(0, wiper);

		car.SetHeadBeamState(1);
		// Removing the trailer resets it to the off state. Its brake and low-beam lamps go dark,
		// even though the car itself is still braking with state 1 set.
		car.RemoveAdditionSignalManager(trailer);
		EngineHost.RunFrame();
		Assert.True(Lit(brake));
		Assert.False(Lit(trailerBrake) || Lit(beams[1]));
		Assert.True(Lit(beams[0]));
	}

	[Fact]
	public void WiperSweepsWhileOnAndFinishesSweepWhenOff()
	{
		GameObject go = new GameObject("Car");
		VehicleSignalFlag wiperLamp = Lamp(go, Signal.Wiper);
		Transform wiper = Wiper(go);
		VehicleSignalManager car = Car(go, out RCCCarControllerV2 rcc, out Rigidbody body);
		// At a quarter second per frame, the 90-degree sweep takes two frames after a one-frame
		// start: 0, 45, 90.
		EngineHost.FrameTime = 0.25f;
		EngineHost.RunFrame();
		AssertAngle(0, wiper);
		Assert.False(Lit(wiperLamp));

		car.ToggleWiper();
		EngineHost.RunFrame();
		AssertAngle(0, wiper);
		EngineHost.RunFrame();
		AssertAngle(45, wiper);
		EngineHost.RunFrame();
		AssertAngle(90, wiper);
		Assert.True(Lit(wiperLamp));

		// Switching off does not snap the wiper back. It finishes by sweeping down at 45 degrees a
		// frame, then stays at rest, and the wiper lamp goes dark.
		car.ToggleWiper();
		EngineHost.RunFrame();
		AssertAngle(45, wiper);
		EngineHost.RunFrame();
		AssertAngle(0, wiper);
		EngineHost.RunFrames(3);
		AssertAngle(0, wiper);
		Assert.False(Lit(wiperLamp));
	}

	static VehicleAdditionBrake BrakeAssist(out RCCCarControllerV2 rcc, out Rigidbody body)
	{
		GameObject go = new GameObject("Car");
		body = go.AddComponent<Rigidbody>();
		rcc = go.AddComponent<RCCCarControllerV2>();
		VehicleAdditionBrake assist = go.AddComponent<VehicleAdditionBrake>();
		assist.targetCar = rcc;
		// 36 km/h per second: 10 m/s off each second, 0.2 m/s a frame.
		assist.additionBrakeSpeed = 36;
		return assist;
	}

	[Fact]
	public void BrakeAssistSlowsBrakingCar()
	{
		BrakeAssist(out RCCCarControllerV2 rcc, out Rigidbody body);
		body.velocity = new Vector3(0, 0, 20);
		// 72 km/h matches the 20 m/s body speed, and the assist reads the controller's speed, not
		// the body's.
		rcc.speed = 72;
		rcc.brakeInput = 1;
		EngineHost.RunFrames(50);
		// 50 frames at 0.2 m/s take off exactly 10 m/s of the starting 20.
		Assert.Equal(10f, body.velocity.z, 3);

		rcc.brakeInput = 0;
		EngineHost.RunFrames(10);
		// Once the brake is released, no further speed is taken off.
		Assert.Equal(10f, body.velocity.z, 3);
	}

	[Fact]
	public void BrakeAssistActsOnlyAgainstTravelAboveMinimumSpeed()
	{
		VehicleAdditionBrake assist = BrakeAssist(out RCCCarControllerV2 rcc, out Rigidbody body);
		// The car faces world -z: world +z velocity (z = 20) is rolling backwards, -20 forwards.
		body.transform.rotation = Quaternion.Euler(0, 180, 0);
		// Each call starts from a 20 m/s body, so 20 minus the remaining magnitude is the speed
		// lost in one frame.
		System.Func<float, float, float> lostInFrame = (speed, z) =>
		{
			rcc.speed = speed;
			body.velocity = new Vector3(0, 0, z);
			EngineHost.RunFrame();
			return 20 - body.velocity.magnitude;
		};
		rcc.gasInput = 1;
		// Forward gas while rolling backwards is braked.
		Assert.Equal(0.2f, lostInFrame(72, 20), 3);
		Assert.Equal(0.2f, lostInFrame(10, 20), 3);
		// Against backward travel, a controller speed of 10 km/h is braked and 9.9 km/h is not,
		// which puts the minimum at 10.
		Assert.Equal(0f, lostInFrame(9.9f, 20), 3);
		Assert.Equal(0f, lostInFrame(72, -20), 3);
		rcc.gasInput = 0;
		rcc.brakeInput = 1;
		// The brake pedal does nothing while rolling backwards. The handbrake below brakes in this
		// direction, but only above the minimum.
		Assert.Equal(0f, lostInFrame(72, 20), 3);
		rcc.handbrakeInput = 1;
		Assert.Equal(0.2f, lostInFrame(72, 20), 3);
		Assert.Equal(0f, lostInFrame(5, 20), 3);
		Assert.True(assist.enabled);

		VehicleAdditionBrake carless = new GameObject("NoCar").AddComponent<VehicleAdditionBrake>();
		EngineHost.RunFrame();
		// An assist with no target car switches itself off on its first frame.
		Assert.False(carless.enabled);
	}

	[Fact]
	public void HeadBeamStatesLightTheirLampsAndDashboard()
	{
		GameObject go = new GameObject("Car");
		VehicleSignalFlag[] beams = HeadBeams(go);
		VehicleSignalManager car = Car(go, out RCCCarControllerV2 rcc, out Rigidbody body);
		car.alwaysKeepDashboardLightOn = false;
		Material panel = new Material();
		car.dashBoardMaterials.Add(new DashBoardMaterial { material = panel, lightOnColor = Color.green });
		EngineHost.RunFrame();
		// Lamps: off, low, high, plain head light.
		bool[][] litPerState = { new[] { true, false, false, false }, new[] { false, true, false, true }, new[] { false, false, true, true } };
		// Four presses walk the states 0, 1, 2 and back to 0, checking the wrap.
		for (int press = 0; press < 4; press++)
		{
			int state = press % 3;
			for (int i = 0; i < 4; i++)
			{
				Assert.Equal(litPerState[state][i], Lit(beams[i]));
			}
			// The panel takes its lightOnColor in states 1 and 2 and black in state 0.
			Assert.Equal(state == 0 ? Color.black : Color.green, panel.GetColor("_EmissionColor"));
			car.NextHeadBeamState();
			EngineHost.RunFrame();
		}

		car.alwaysKeepDashboardLightOn = true;
		// With the always-on flag set, the dashboard keeps its colour even in the beams-off state.
		car.SetHeadBeamState(0);
		Assert.Equal(Color.green, panel.GetColor("_EmissionColor"));
		Assert.True(Lit(beams[0]));
	}

	[Fact]
	public void IndicatorButtonsToggleAndReplaceEachOther()
	{
		GameObject go = new GameObject("Car");
		VehicleSignalFlag left = Lamp(go, Signal.TurnLeftIndicator);
		VehicleSignalFlag right = Lamp(go, Signal.TurnRightIndicator);
		VehicleSignalFlag warning = Lamp(go, Signal.WarningIndicator);
		VehicleSignalFlag leftOrWarning = Lamp(go, Signal.TurnLeftAndWarningIndicator);
		VehicleSignalFlag rightOrWarning = Lamp(go, Signal.TurnRightAndWarningIndicator);
		VehicleSignalManager car = Car(go, out RCCCarControllerV2 rcc, out Rigidbody body);
		car.autoTurnIndicator = false;
		AudioSource ticker = go.AddComponent<AudioSource>();
		car.flashAudio = ticker;
		EngineHost.RunFrame();

		car.ToggleTurnAndWarningIndicator(Signal.TurnLeftIndicator);
		Assert.True(Lit(left) && Lit(leftOrWarning) && ticker.isPlaying);
		Assert.False(Lit(right) || Lit(warning) || Lit(rightOrWarning));

		// Pressing warning replaces the left indicator and lights both combined lamps.
		car.ToggleTurnAndWarningIndicator(Signal.WarningIndicator);
		Assert.True(Lit(warning) && Lit(leftOrWarning) && Lit(rightOrWarning));
		Assert.False(Lit(left) || Lit(right));

		// Pressing the same button again turns it off and stops the ticker.
		car.ToggleTurnAndWarningIndicator(Signal.WarningIndicator);
		Assert.False(Lit(warning) || Lit(leftOrWarning) || Lit(rightOrWarning) || ticker.isPlaying);

		// An indicator blinks: lit for flashInterval (0.5 s), dark for the next, lit again.
		car.ToggleTurnAndWarningIndicator(Signal.TurnRightIndicator);
		// 30 frames pass the first lit half-interval, so the lamp is dark. 30 more bring it back
		// on.
		EngineHost.RunFrames(30);
		Assert.False(Lit(right));
		EngineHost.RunFrames(30);
		Assert.True(Lit(right));

		car.ToggleTurnAndWarningIndicator(Signal.TurnRightIndicator);
		EngineHost.RunFrames(30);
		// After the second press, 30 more frames stay dark, so blinking does not resume.
		Assert.False(Lit(right) || Lit(rightOrWarning) || ticker.isPlaying);
	}

	[Fact]
	public void DisabledLampsAreSwitchedOffAndLeftOut()
	{
		GameObject go = new GameObject("Car");
		VehicleSignalFlag first = Lamp(go, Signal.BrakingLight);
		VehicleSignalFlag[] disabled = { Lamp(go, Signal.BrakingLight), Lamp(go, Signal.BrakingLight) };
		VehicleSignalFlag last = Lamp(go, Signal.BrakingLight);
		disabled[0].enabled = false;
		disabled[1].enabled = false;
		VehicleSignalManager car = Car(go, out RCCCarControllerV2 rcc, out Rigidbody body);
		EngineHost.RunFrame();
		// Disabled flags are switched off on the first frame.
		Assert.False(Lit(disabled[0]) || Lit(disabled[1]));

		rcc.gasInput = 1;
		// The car faces +z, so this is backward travel with forward gas, which brakes. Only the
		// enabled lamps light.
		body.velocity = new Vector3(0, 0, -3);
		EngineHost.RunFrame();
		Assert.True(Lit(first) && Lit(last));
		Assert.False(Lit(disabled[0]) || Lit(disabled[1]));
	}
}
