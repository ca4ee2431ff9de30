using UnityEngine;
using System.Collections;

public class ParticleEffect : MonoBehaviour
{
	private ParticleSystem ps;
	public string sortingLayer;
	public int sortingOrder;
	public bool killAfterLifetime = true;

	private void Start()
	{
		if (GetComponent<ParticleSystem> ()) {
			ps = GetComponent<ParticleSystem> ();
			// Sorting layer and order let particles sort against 2D sprites.
			ps.GetComponent<Renderer> ().sortingLayerName = sortingLayer;
			ps.GetComponent<Renderer> ().sortingOrder = sortingOrder;
		} else {
			ParticleEmitter pm = GetComponent<ParticleEmitter> ();
			pm.GetComponent<Renderer> ().sortingLayerName = sortingLayer;
			pm.GetComponent<Renderer> ().sortingOrder = sortingOrder;
		}
		if (killAfterLifetime)
		{
			StartCoroutine("Kill");
		}
	}
	private IEnumerator Kill()
	{
		// Waiting duration plus start lifetime (for a legacy emitter, its longest particle life)
		// lets the last emitted particles live out before destroy.
		yield return new WaitForSeconds(ps ? ps.duration + ps.startLifetime : GetComponent<ParticleEmitter> ().maxEnergy);
		Destroy(gameObject);
	}

}
