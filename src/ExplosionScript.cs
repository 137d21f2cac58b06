/*
 * On a collision, spawns the explosion prefab, removes that copy after three seconds and destroys
 * this object. Separately, Update starts a new Fire coroutine every frame. From explosiveDelay
 * seconds onward, those coroutines complete one per frame, and each pushes the rigidbodies inside
 * radius.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ExplosionScript : MonoBehaviour
{
	public float radius = 5.0f;

	public float power = 10.0f;

	public float explosiveLift = 1;

	public float explosiveDelay = 5;

	public GameObject explosion;

	public virtual void Update()
	{
		StartCoroutine(Fire());
	}

	public virtual IEnumerator Fire()
	{
		yield return new WaitForSeconds(explosiveDelay);
		Vector3 grenadeOrigin = transform.position;
		Collider[] colliders = Physics.OverlapSphere(grenadeOrigin, radius);
		foreach (Collider hit in colliders)
		{
			if (hit.rigidbody)
			{
				hit.rigidbody.AddExplosionForce(power, grenadeOrigin, radius, explosiveLift);
				// Destroy takes effect at the end of the frame, so the rest of the loop still
				// applies force.
				Destroy(gameObject);
			}
		}
	}

	public virtual void OnCollisionEnter(Collision col)
	{
		GameObject exp = (GameObject)Instantiate(explosion, transform.position, Quaternion.identity);
		Destroy(exp, 3);
		Destroy(gameObject);
	}
}
