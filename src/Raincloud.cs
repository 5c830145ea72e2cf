/*
 * A cloud that rains while revealed by the lens and calls AddShrinker; Hide stops the rain and
 * calls RemoveShrinker. _rainPower rises from 0 to 1 over TimeForMaxRain seconds while raining,
 * falls at one unit per second otherwise, and drives the particle emission. At full power the
 * cloud schedules Extinguish on its FireWall, and with CanExtinguishBirds it sends Extinguish to
 * Fire-tagged colliders below it.
 */
using UnityEngine;

public class Raincloud : Obstacle {
	public FireWall MyFireTile;
	public GameObject RainFX;

	public int MaxRainEmission;
	
	public float TimeForMaxRain;
	public float ExtinguishDelay;
		
	public bool CanExtinguishBirds;

	private bool _isRaining;	
	private bool _reachedFullPower;	
	private float _rainPower;
	

	protected override void Reveal() {
		ToggleRaining(true);
		SeeingGlass.Instance.AddShrinker(GetComponent<Obstacle>());
	}
	
	protected override void Hide() {
		ToggleRaining(false);
		SeeingGlass.Instance.RemoveShrinker(GetComponent<Obstacle>());
	}
	
	void Update() {
		UpdateRain();
		UpdateParticles();
	}
	
	void UpdateParticles() {
		ParticleEmitter emitter = RainFX.GetComponent<ParticleEmitter>();
		emitter.emit = _rainPower > 0;
		// Emission is linear below full power and doubles at full power: MaxRainEmission 50 gives
		// 25 at power 0.5 and 100 at power 1.
		float rainEmission = _rainPower < 1 ? Mathf.Lerp(0, MaxRainEmission, _rainPower) : MaxRainEmission * 2;
		emitter.minEmission = rainEmission;
		emitter.maxEmission = rainEmission;
	}
	
	void UpdateRain() {
		if(_isRaining) {
			if(_rainPower < 1) {
				_rainPower = Mathf.MoveTowards(_rainPower, 1, Time.deltaTime / TimeForMaxRain);
			} else if(MyFireTile && !_reachedFullPower) {
				// This flag is never cleared, so the fire tile is scheduled only once per cloud.
				_reachedFullPower = true;
				MyFireTile.Invoke("Extinguish", ExtinguishDelay);
			}
			
			if(CanExtinguishBirds) {
				// Ray reach grows with power, 100 units at 0.5 and 200 at full.
				float height = _rainPower * 200;
				RaycastHit[] hits;
				hits = Physics.RaycastAll(transform.position, Vector3.down, height);
				
				for(int i = 0; i < hits.Length; i++) {
					Collider c = hits[i].collider;
					
					if(c.CompareTag("Fire")) {
						c.gameObject.SendMessage("Extinguish");
					}
				}
				
			}
		} else if(_rainPower > 0) {
			_rainPower = Mathf.MoveTowards(_rainPower, 0, Time.deltaTime);	
		}
	}
	
	void ToggleRaining(bool raining) {
		_isRaining = raining;
	}
}
