// Stand-in for Photon PUN (Photon.PunBehaviour): not the network library; a MonoBehaviour base the game derives from.
using UnityEngine;

namespace Photon
{
	public class PunBehaviour : MonoBehaviour
	{
	}
}
