/*
 * Fades the button from transparent to opaque on each enable, then turns on its assigned particle
 * object when the fade finishes; disabling hides the particles, so every re-enable replays the
 * fade before they return.
 */
using UnityEngine;

[RequireComponent(typeof(TweenAlpha))]
public class VaultOptionButton : MonoBehaviour
{
    public GameObject _ParticleSystem;
	private TweenAlpha _tweenAlpha;

    void Awake()
    {
		_tweenAlpha = GetComponent<TweenAlpha>();
        _tweenAlpha.enabled = false;
        _tweenAlpha.eventReceiver = gameObject;
        // The tween finds this method by its name string, so renaming EnableParticles silently
        // breaks the link.
        _tweenAlpha.callWhenFinished = "EnableParticles";
        _tweenAlpha.from = 0;
        _tweenAlpha.to = 1;

        if (_ParticleSystem != null)
        {
            _ParticleSystem.SetActive(false);
        }
        else
        {
            Debug.LogError("Please assign _ParticleSystem under : " + name);
        }
    }

    void OnEnable()
    {
		_tweenAlpha.ResetToBeginning();
		_tweenAlpha.enabled = true;
	}
    
    void OnDisable()
    {
        if (_ParticleSystem != null)
        {
			_ParticleSystem.SetActive(false);
		}
	}

	void EnableParticles()
	{
        if (_ParticleSystem != null)
		{
			_ParticleSystem.SetActive(true);
		}
	}
}
