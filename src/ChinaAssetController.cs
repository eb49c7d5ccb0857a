/*
 * Empty MonoBehaviour with nothing beyond its default constructor.
 */
using UnityEngine;

public class ChinaAssetController : MonoBehaviour
{
	public ChinaAssetController ()
	{
	}
}
