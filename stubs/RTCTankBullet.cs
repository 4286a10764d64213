// A stand-in for the Realistic Tank Controller asset's bullet.
using UnityEngine;

public class RTCTankBullet: MonoBehaviour {
	public float damage;
	public TanksManager.Team ownerTeam;
}
