using UnityEngine;

public class JustOneHeavyVechileOnScene : MonoBehaviour
{

	public static bool isHeavyVechileOnScene = false;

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
        }
    }

    void OnBecameInvisible()
    {
        // Frees the slot only once the player has passed it.
        if (playerBIKEControl.thisPosition.z > transform.position.z)
        {
            Destroy(gameObject, 1);
            isHeavyVechileOnScene = false;
        }
    }

}
