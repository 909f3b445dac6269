// Stand-in for UnityEngine.EventSystems: on a press of mouse button 0 the topmost active Image
// under the pointer that its ICanvasRaycastFilters accept is hit, and the nearest Button at or
// above it is clicked if interactable. Without an EventSystem in the scene nothing is clicked.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        void Update()
        {
            if (!Input.GetMouseButtonDown(0))
            {
                return;
            }
            Vector2 point = Input.mousePosition;
            GameObject hit = DrawOrder().LastOrDefault(g => g.GetComponent<Image>() != null && Contains((RectTransform)g.transform, point)
                && g.components.OfType<ICanvasRaycastFilter>().All(f => f.IsRaycastLocationValid(point, null)));
            for (Transform t = hit?.transform; t != null; t = t.parent)
            {
                Button button = t.GetComponent<Button>();
                if (button != null)
                {
                    if (button.interactable) button.onClick.Invoke();
                    return;
                }
            }
        }

        static bool Contains(RectTransform t, Vector2 point)
        {
            Rect r = t.rect;
            Vector3 p = t.position, s = t.lossyScale;
            return point.x >= p.x + r.x * s.x && point.x <= p.x + (r.x + r.width) * s.x
                && point.y >= p.y + r.y * s.y && point.y <= p.y + (r.y + r.height) * s.y;
        }

        /// <summary>Active objects of the loaded scene, back to front.</summary>
        public static IEnumerable<GameObject> DrawOrder()
        {
            return SceneManager.objects.Where(g => g.transform.parent == null).SelectMany(Tree).Where(g => g.activeInHierarchy);
        }

        static IEnumerable<GameObject> Tree(GameObject g)
        {
            return new[] { g }.Concat(g.transform.children.SelectMany(c => Tree(c.gameObject)));
        }
    }

    public class StandaloneInputModule : MonoBehaviour
    {
        public bool forceModuleActive;
    }
}
