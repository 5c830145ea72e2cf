using UnityEngine;

public class PlayerGameplay : Singleton<PlayerGameplay> {
	public float SpawnZoneRadius;
	
	private Vector3 _spawnPoint;
	
	void Awake() {
		// Where the player stands when the level starts is where it comes back to.
		_spawnPoint = transform.position;
	}
	
	public void Respawn() {
		transform.position = _spawnPoint;
	}
	
	/// <summary>
	/// Bats chase the player only outside this zone around the spawn point.
	/// </summary>
	public bool CheckOutOfSpawnZone() {
		return Vector3.Distance(transform.position, _spawnPoint) > SpawnZoneRadius;
	}
}
