using UnityEngine;

public class JustOneHeavyVechileOnScene : MonoBehaviour
{

	public static bool isHeavyVechileOnScene = false;

	// Set while this vehicle holds the static flag, so that it frees it if it ends first.
	bool holdsSlot;

    void Start()
    {
        // Any later vehicle destroys itself while the static flag is set.
        if (isHeavyVechileOnScene)
        {
            Destroy(gameObject);
        }
        else
        {
            isHeavyVechileOnScene = true;
            holdsSlot = true;
        }
    }

    void OnBecameInvisible()
    {
        // Frees the slot only once the player has passed it.
        if (playerBIKEControl.thisPosition.z > transform.position.z)
        {
            Destroy(gameObject, 1);
            isHeavyVechileOnScene = false;
            holdsSlot = false;
        }
    }

    void OnDestroy()
    {
        // The flag is static and outlives the scene, so a vehicle that ends while holding it
        // (the scene is reloaded or left) frees it.
        if (holdsSlot)
        {
            isHeavyVechileOnScene = false;
        }
    }

}
