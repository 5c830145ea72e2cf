using UnityEngine;
using System.Collections.Generic;

public class SeeingGlass : Singleton<SeeingGlass> {
	public float MaxRadius;
	public float MinRadius;
	public float ShrinkSpeed;
	public float Radius;
	
	// A set, as Reveal registers its obstacle again on every frame of contact.
	private HashSet<Obstacle> _shrinkers = new HashSet<Obstacle>();
	
	void Awake() {
		Radius = MaxRadius;
	}
	
	void Update() {
		// The lens follows the mouse and keeps its own depth.
		Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		pos.z = transform.position.z;
		transform.position = pos;
		
		// Closes while any revealed shrinker is under it, and opens again when there is none.
		float target = _shrinkers.Count > 0 ? MinRadius : MaxRadius;
		Radius = Mathf.MoveTowards(Radius, target, ShrinkSpeed * Time.deltaTime);
	}
	
	public void AddShrinker(Obstacle shrinker) {
		_shrinkers.Add(shrinker);
	}
	
	public void RemoveShrinker(Obstacle shrinker) {
		_shrinkers.Remove(shrinker);
	}
}
