using System.Collections;
using UnityEngine;

namespace ILoveSoccer
{
	// lays out the lists' grids and moves their scroll views
	public static class ILSGridController
	{
		/// <summary>
		/// A null grid is ignored. Unlike ArrangeGrid, this never touches the scroll view.
		/// </summary>
		public static void Reposition(UIGrid grid)
		{
			if (grid != null)
			{
				grid.Reposition();
			}
		}

		// bResetPosition: scroll back to the start of the list
		public static void ArrangeGrid(UIGrid grid, bool bResetPosition = true)
		{
			if (grid == null)
			{
				return;
			}

			// The grid is repositioned first, so the drag amount is applied to the new layout.
			grid.Reposition();
			if (bResetPosition)
			{
				UIScrollView scrollView = GetScrollView(grid);
				if (scrollView != null)
				{
					scrollView.SetDragAmount(0f, 0f, false);
				}
			}
		}

		// lays out the grid and scrolls, over fTime seconds, to the drag amount (fX, fY): (0, 0) start, (1, 1) end
		public static void ArrangeGrid(UIGrid grid, float fX, float fY, float fTime)
		{
			// Resetting to the start first is what lets ScrollTo animate from (0, 0) rather than
			// from the old position.
			ArrangeGrid(grid, true);

			UIScrollView scrollView = GetScrollView(grid);
			if (scrollView == null)
			{
				return;
			}
			// A coroutine cannot run on an inactive object, so hidden grids and fTime <= 0 jump
			// straight to the target.
			if (grid.gameObject.activeInHierarchy && fTime > 0f)
			{
				grid.StartCoroutine(ScrollTo(scrollView, fX, fY, fTime));
			}
			else
			{
				scrollView.SetDragAmount(fX, fY, false);
			}
		}

		// lays out the list and scrolls, over fTime seconds, to the item target
		public static void ArrangeAndPositioningGrid(ILSCtrlList list, GameObject target, float fTime)
		{
			if (target == null)
			{
				ArrangeGrid(list.m_grid, true);
				return;
			}

			int iIndex = 0;
			int iCount = 0;
			Transform trmGrid = list.m_grid.transform;
			for (int i = 0; i < trmGrid.childCount; i++)
			{
				GameObject goChild = trmGrid.GetChild(i).gameObject;
				// Hidden children and those named "remove" take no place in the order.
				if (goChild.activeSelf == false || goChild.name == "remove")
				{
					continue;
				}
				if (goChild == target)
				{
					iIndex = iCount;
				}
				iCount++;
			}

			// With 5 counted items and the target third, this gives 2 / 4 = 0.5. A missing target
			// or a single item gives 0.
			float fAmount = (iCount > 1) ? (float)iIndex / (iCount - 1) : 0f;
			ArrangeGrid(list.m_grid, fAmount, fAmount, fTime);
		}

		static IEnumerator ScrollTo(UIScrollView scrollView, float fX, float fY, float fTime)
		{
			float fElapsed = 0f;
			while (fElapsed < fTime)
			{
				fElapsed += Time.deltaTime;
				float fRate = Mathf.Clamp01(fElapsed / fTime);
				scrollView.SetDragAmount(fX * fRate, fY * fRate, false);
				yield return null;
			}
			// The last frame can stop short of the target, so the exact target is set here.
			scrollView.SetDragAmount(fX, fY, false);
		}

		static UIScrollView GetScrollView(UIGrid grid)
		{
			Transform trmParent = grid.transform.parent;
			return (trmParent != null) ? trmParent.gameObject.GetComponent<UIScrollView>() : null;
		}
	}
}
