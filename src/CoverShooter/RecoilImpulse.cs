/*
 * Holds a recoil direction and a progress value that starts at zero.
 */
using System;
using UnityEngine;

namespace CoverShooter
{
	public struct RecoilImpulse
	{
		public Vector3 Direction;
		public float Progress;

		public RecoilImpulse(Vector3 direction)
		{
			Direction = direction;
			Progress = 0;
		}
	}
}
