/*
 * Builds a bare uGUI scroll view with no control components. The root has an Image and a
 * ScrollRect, and a Viewport child with an Image holds an empty Content. Two scrollbar children
 * each get an Image. The tests use it as a template for Mount.
 */
using UnityEngine;
using UnityEngine.UI;

namespace OwnBuilt.UI
{
    public class UguiScrollViewCreator
    {
        public GameObject Create()
        {
            var scrollView = new GameObject("Scroll View");
            scrollView.AddComponent<Image>();
            var scrollRect = scrollView.AddComponent<ScrollRect>();
            scrollRect.horizontalScrollbarVisibility = ScrollRect.ScrollbarVisibility.AutoHideAndExpandViewport;
            scrollRect.verticalScrollbarVisibility = ScrollRect.ScrollbarVisibility.AutoHideAndExpandViewport;
            var viewport = AddChild(scrollView, "Viewport");
            viewport.AddComponent<Image>();
            AddChild(viewport, "Content");
            AddChild(scrollView, "Scrollbar Horizontal").AddComponent<Image>();
            AddChild(scrollView, "Scrollbar Vertical").AddComponent<Image>();
            return scrollView;
        }

        private static GameObject AddChild(GameObject parent, string name)
        {
            var child = new GameObject(name);
            // Keeps each child's name under its parent, so Transform.Find paths such as
            // Viewport/Content reach it.
            child.transform.SetParent(parent.transform);
            return child;
        }
    }
}
