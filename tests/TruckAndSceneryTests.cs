/*
 * Runs the TruckParking scene and some loose scenery components. It covers hitching the trailer,
 * parking to fill a gauge, fuel leaking down to game over, and the timing of the spinning coin,
 * the emitter, render queues and noise. In the scene tests Open must run first, because it loads
 * the scene and finds the truck that Hitch and Park act on.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TruckAndSceneryTests : EngineTest
{
	GameObject truck;

	void Open()
	{
		Scenes.Load("TruckParking");
		truck = GameObject.Find("Truck");
	}

	void Hitch()
	{
		// Sends the truck a collision with the trailer's collider, the event that attaches the
		// trailer and reveals the parking spot.
		truck.SendMessage("OnCollisionEnter", new Collision(GameObject.Find("TrailerCollider").transform));
	}

	[Fact]
	public void HitchingThenParkingCompletesTheLevel()
	{
		Open();
		// Before hitching neither the spot nor the trailer shows, and waiting a second changes
		// nothing.
		Assert.False(Shows("ParkingSpot") || Shows("Trailer"));
		Engine.Run(1);
		Assert.False(Shows("ParkingSpot"));
		Hitch();
		Assert.True(Shows("Trailer") && Shows("ParkingSpot"));
		Assert.False(Shows("Waiting Trailer") || Shows("TrailerCollider"));
		Image gauge = Scenes.Find<Image>("ParkingFiller");
		// One second in the spot fills about 0.2 of the gauge, so a full fill takes 5 s. Leaving
		// the spot resets the gauge to 0.
		Scenes.Park(truck, 1);
		Assert.InRange(gauge.fillAmount, 0.19f, 0.21f);
		truck.SendMessage("OnTriggerExit", Scenes.Find<BoxCollider>("ParkingSpot"));
		Assert.Equal(0, gauge.fillAmount);

		// Just past 5 s the parking completes: the spot loses its collider, the truck turns
		// kinematic and the controls hide.
		Scenes.Park(truck, 5.02f);
		Assert.Null(GameObject.Find("ParkingSpot").GetComponent<BoxCollider>());
		Assert.True(truck.rigidbody.isKinematic);
		Assert.False(Shows("controls") || Shows("ParkingFiller"));
		// The completion animation starts between 0.9 s and 1.1 s later, and the dialog follows by
		// 4.6 s.
		Engine.Run(0.9f);
		Assert.False(Shows("levelCompleteAnimation"));
		Engine.Run(0.2f);
		Assert.True(Shows("levelCompleteAnimation") && !Shows("levelCompleteDialog"));
		Engine.Run(3.5f);
		Assert.True(Shows("levelCompleteDialog"));
	}

	[Fact]
	public void FuelLeaksEvery51stFrameWarnsOnceAndEndsAtZero()
	{
		Open();
		fuelLeakage fuel = Scenes.Find<fuelLeakage>("FuelLeakage");
		// 1.02 s spans one leak, taking the fill from 1 to about 0.96.
		Engine.Run(1.02f);
		Assert.InRange(fuel.fullFuel.fillAmount, 0.959f, 0.961f);
		// From 0.33 the next leak starts the warning animation, which is still on after 4.9 s and
		// off by 5.1 s.
		fuel.fullFuel.fillAmount = 0.33f;
		Engine.Run(1.02f);
		Assert.True(fuel.leakageWarning.gameObject.activeSelf);
		Assert.Equal("fuelLeakageAnim", fuel.leakageWarning.GetComponent<Animation>().clip);
		Assert.False(Shows("gameOverDialog"));
		Engine.Run(4.9f);
		Assert.True(fuel.leakageWarning.gameObject.activeSelf);
		Engine.Run(0.2f);
		Assert.False(fuel.leakageWarning.gameObject.activeSelf);

		// From 0.03 a leak of 0.04 would go below zero. The fill stops at 0, game over shows and
		// the warning goes off.
		fuel.fullFuel.fillAmount = 0.03f;
		Engine.Run(1.02f);
		Assert.Equal(0, fuel.fullFuel.fillAmount);
		Assert.True(Shows("gameOverDialog"));
		Assert.False(fuel.leakageWarning.gameObject.activeSelf);
		fuel.refillFuel();
		Assert.Equal(1, fuel.fullFuel.fillAmount);
	}

	[Fact]
	public void SceneryFollowsItsRules()
	{
		Open();
		Transform coin = GameObject.Find("HudCoin").transform;
		float y = coin.localEulerAngles.y;
		// A 0.1 s step turns the coin 30 degrees backward about y, a rate of 300 degrees per
		// second.
		Engine.Step(0.1f);
		Assert.Equal(30, y - coin.localEulerAngles.y, 3);
		// After the step the boat and the follow camera hold fixed values.
		Vector3 boat = GameObject.Find("Boat").transform.localEulerAngles;
		Assert.Equal((10f, 90f, 0f), (boat.x, boat.y, boat.z));
		Vector3 camera = GameObject.Find("FollowCamera").transform.position;
		Assert.Equal((4f, 3f, 7f), (camera.x, camera.y, camera.z));
	}

	[Fact]
	public void TheEmitterPlaysStopsThenWaitsForTheNextCheck()
	{
		Open();
		GameObject smoke = new GameObject("Smoke");
		ParticleSystem particles = smoke.AddComponent<ParticleSystem>();
		REmitter emitter = smoke.AddComponent<REmitter>();
		// With a range of 2 to 3 s the particles play until about 2 s, stay stopped past 4.3 s and
		// play again by 4.6 s.
		emitter.minSec = 2;
		emitter.maxSec = 3;
		Engine.Step();
		Engine.Run(1.9f);
		Assert.True(particles.isPlaying);
		Engine.Run(0.2f);
		Assert.False(particles.isPlaying);
		Engine.Run(2.2f);
		Assert.False(particles.isPlaying);
		Engine.Run(0.3f);
		Assert.True(particles.isPlaying);
	}

	[Fact]
	public void RenderQueuesGoOnTheMaterialsThereAre()
	{
		Open();
		Material water = new Material(), foam = new Material(), rock = new Material();
		GameObject more = new GameObject("More Queues");
		// Three queues but only two materials: the first two queues are used, so water gets 1 and
		// foam gets 2.
		more.AddComponent<Renderer>().sharedMaterials = new[] { water, foam };
		more.AddComponent<SetRenderQueue>().queues = new[] { 1, 2, 3 };
		// An object with no renderer and a renderer with no materials must not stop the step.
		new GameObject("No Renderer").AddComponent<SetRenderQueue>().queues = new[] { 1 };
		new GameObject("No Material").AddComponent<Renderer>().gameObject.AddComponent<SetRenderQueue>().queues = new[] { 1 };
		GameObject none = new GameObject("No Queues");
		none.AddComponent<Renderer>().sharedMaterials = new[] { rock };
		// With no queues given, the rock keeps its default queue of 0.
		none.AddComponent<SetRenderQueue>();
		Engine.Step();
		// The scene's Water renderer carries queues 3001 and 3002.
		Assert.Equal(new[] { 3001, 3002 }, System.Array.ConvertAll(Scenes.Find<Renderer>("Water").sharedMaterials, m => m.renderQueue));
		Assert.Equal((1, 2), (water.renderQueue, foam.renderQueue));
		Assert.Equal(0, rock.renderQueue);
	}

	[Fact]
	public void NoiseDriftsSmoothlyWithinMinusOneToOne()
	{
		Noise noise = new Noise(1);
		// With fixed 0.02 s frames, over 200 updates each value stays within [-1, 1] and moves at
		// most 0.1 per frame. The whole span exceeds 0.1, so the value drifts rather than standing
		// still.
		Time.deltaTime = 0.02f;
		float first = noise.Update(), last = first, low = first, high = first;
		for (int i = 0; i < 200; i++) {
			float value = noise.Update();
			Assert.InRange(value, -1f, 1f);
			Assert.InRange(value - last, -0.1f, 0.1f);
			low = System.Math.Min(low, value);
			high = System.Math.Max(high, value);
			last = value;
		}
		Assert.True(high - low > 0.1f);
	}
}
