// Stand-in for the EVP vehicle camera rig (EVP.VehicleCameraController): a plain stand-in that only keeps its target.
using UnityEngine;

namespace EVP
{
	public class VehicleCameraController : MonoBehaviour
	{
		public Transform target;

		public void SetTarget(Transform target)
		{
			this.target = target;
		}
	}
}
