// Stand-in for FXMaker (NcEffectBehaviour): the base of the Nc* effect scripts, with the helpers they call.
using UnityEngine;

public class NcEffectBehaviour : MonoBehaviour
{
	public static bool IsActive(GameObject target)
	{
		return target != null && target.activeInHierarchy;
	}

	public static float GetEngineTime()
	{
		return Time.time;
	}

	///The colour property the material's shader has ("_Color" or "_TintColor"), or null
	public static string GetMaterialColorName(Material material)
	{
		if (material == null)
		{
			return null;
		}
		if (material.HasProperty("_Color"))
		{
			return "_Color";
		}
		if (material.HasProperty("_TintColor"))
		{
			return "_TintColor";
		}
		return null;
	}

	public static void SetActiveRecursively(GameObject target, bool active)
	{
		for (int i = 0; i < target.transform.childCount; i++)
		{
			SetActiveRecursively(target.transform.GetChild(i).gameObject, active);
		}
		target.SetActive(active);
	}

	///Passes a running speed change to every effect script on the object and below it
	public static void AdjustSpeedRuntime(GameObject target, float speedRate)
	{
		if (target == null)
		{
			return;
		}
		NcEffectBehaviour[] effects = target.GetComponentsInChildren<NcEffectBehaviour>(true);
		for (int i = 0; i < effects.Length; i++)
		{
			effects[i].OnUpdateEffectSpeed(speedRate, true);
		}
	}

	///Changes the effect's speed: 2 plays it twice as fast
	public virtual void OnUpdateEffectSpeed(float speedRate, bool runtime)
	{
	}
}
