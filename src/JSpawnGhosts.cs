/*
 * Each DoSpawn call spawns a ghost that replays from the previous call's record position to the
 * current one; the first call only stores the position.
 */
using UnityEngine;

public class JSpawnGhosts : MonoBehaviour
{
	public JGhostCar original;
	public JRecordRoute record;
	private int lastSaved = -1;

	private void Spawn(int startStamp, int endStamp)
	{
		JGhostCar gc = (JGhostCar)Instantiate(original);
		gc.Activate(startStamp, endStamp);
	}

	public void DoSpawn()
	{
		int now = record.GetPos();
		if (lastSaved >= 0)
		{
			Spawn(lastSaved, now);
		}
		lastSaved = now;
	}
}
