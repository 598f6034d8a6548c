/*
 * Hit carries an impact's point, surface normal, damage and source object; HitEffect turns a Hit
 * into a temporary visual by cloning a prefab near the impact point.
 */
using UnityEngine;

namespace CoverShooter
{
	public struct Hit
	{
		public Vector3 Position;
		public Vector3 Normal;
		public float Damage;
		public GameObject Attacker;

		public Hit(Vector3 position, Vector3 normal, float damage, GameObject attacker)
		{
			Position = position;
			Normal = normal;
			Damage = damage;
			Attacker = attacker;
		}
	}



	public class HitEffect:MonoBehaviour
	{
		[Tooltip("Effect to be instantiated on the point of bullet impact.")]
		public GameObject Effect;
		[Tooltip("Time to wait before destroying an instantiated effect object.")]
		public float DestroyAfter = 5;
		
		public void OnHit(Hit hit)
		{
			if (Effect == null)
				return;

			GameObject copy = GameObject.Instantiate(Effect);
			copy.transform.parent = null;
			// Pushing the copy 0.1 units along the normal keeps it just off the struck surface.
			copy.transform.position = hit.Position + hit.Normal * 0.1f;
			copy.SetActive(true);
			GameObject.Destroy(copy, DestroyAfter);
		}

		void OnValidate()
		{
			// Keeps the destroy delay non-negative when it is edited in the Inspector.
			DestroyAfter = Mathf.Max(0, DestroyAfter);
		}
	}
}
