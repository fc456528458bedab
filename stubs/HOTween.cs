// Stand-in for the HOTween tweening library: HOTween.To moves a property of its target from where it
// is to the end value over the duration, frame by frame. The other namespaces are the ones that the
// scripts import.
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
	public static class HOTween
	{
		public static void To (object target, float duration, string property, Vector3 endValue)
		{
			PropertyInfo moved = target.GetType().GetProperty(property);
			new GameObject("HOTween").AddComponent<MonoBehaviour>().StartCoroutine(Tween(target, moved, (Vector3)moved.GetValue(target), endValue, duration));
		}

		static IEnumerator Tween (object target, PropertyInfo moved, Vector3 from, Vector3 to, float duration)
		{
			for (float t = 0; t < duration; )
			{
				yield return null;
				t += Time.deltaTime;
				moved.SetValue(target, t < duration ? from + (to - from) * (t / duration) : to);
			}
		}
	}
}

namespace Holoville.HOTween.Core {}
namespace Holoville.HOTween.Core.Easing {}
namespace Holoville.HOTween.Plugins {}
