// A stand-in for the Realistic Tank Controller asset's bullet (third-party, not available here).
using UnityEngine;

public class RTCTankBullet: MonoBehaviour {
	public float damage;
	public TanksManager.Team ownerTeam;
}
