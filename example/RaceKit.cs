// Plays the race kit's part in the start, in its plainest form: the start lights, the race's start and clocks, and the player's speed.
using System.Collections;
using RacingGameKit;
using RacingGameKit.RGKCar;
using RacingGameKit.RGKCar.CarControllers;
using UnityEngine;

public class RaceKit : MonoBehaviour
{
	const float Acceleration = 20f, Braking = 60f, RollOff = 5f, TopSpeed = 240f;
	public RaceUIManager hud;
	public RGKCar_C2_MobileRace car;

	/// <summary>
	/// Each time the Game screen comes up a race starts afresh.
	/// </summary>
	void OnEnable()
	{
		Race_Manager.Instance.IsRaceStarted = car.GetComponent<Racer_Register>().IsRacerStarted = false;
		Race_Manager.Instance.TimeTotal = Race_Manager.Instance.TimeCurrent = 0;
		car.GetComponent<RGKCar_Engine>().SpeedAsKM = 0;
		StartCoroutine(countDown());
	}

	/// <summary>
	/// One light a second, then the lights go out and the race starts.
	/// </summary>
	IEnumerator countDown()
	{
		for (int count = 1; count <= 5; count++)
		{
			yield return new WaitForSeconds(1);
			hud.CurrentCount = count % 5;
			hud.StartLightUpdate();
		}
		Race_Manager.Instance.IsRaceStarted = car.GetComponent<Racer_Register>().IsRacerStarted = true;
	}

	void Update()
	{
		if (!Race_Manager.Instance.IsRaceStarted) return;
		Race_Manager.Instance.TimeTotal += Time.deltaTime;
		Race_Manager.Instance.TimeCurrent += Time.deltaTime;
		float change = car.throttle * Acceleration - car.brake * Braking - (car.throttle == 0 && car.brake == 0 ? RollOff : 0);
		var engine = car.GetComponent<RGKCar_Engine>();
		engine.SpeedAsKM = Mathf.Clamp(engine.SpeedAsKM + change * Time.deltaTime, 0, TopSpeed);
	}
}
