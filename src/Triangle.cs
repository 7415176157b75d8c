/*
 * Keeps an undo and redo history of material changes to a grid of cells. Between ActiveSaveState
 * and DeactiveSaveState, SaveOldState and SaveNewState record cells with their matrix indices and
 * materials before and after a change. DeactiveSaveState then stores the two lists as one step in
 * parallel histories. PrevState applies a step's before list and NextState its after list, with
 * nextIndex and prevIndex moving together. Triangle carries a cell's direction and whether drawing
 * may hit it, and TriangleItem is one recorded cell.
 */
using System.Collections.Generic;
using UnityEngine;

public class Triangle : MonoBehaviour
{
	public enum Direction
	{
		Left,
		Right
	}

	public Direction direction;

	public int i;
	public int j;

	/// <summary>
	/// TouchState.Draw ignores hits on triangles where this is false.
	/// </summary>
	public bool isActive = true;
}

public class TriangleItem
{
	public int i;
	public int j;
	public Triangle.Direction direction;
	public Material material;

	/// <summary>
	/// This form leaves direction at its default value, Left.
	/// </summary>
	public TriangleItem(int i, int j, Material material)
	{
		this.i = i;
		this.j = j;
		this.material = material;
	}

	public TriangleItem(int i, int j, Triangle.Direction direction, Material material)
	{
		this.i = i;
		this.j = j;
		this.direction = direction;
		this.material = material;
	}
}

public class TriangleState : MonoBehaviour
{
	/// <summary>
	/// True between ActiveSaveState and DeactiveSaveState. Both return early on a repeated call, so
	/// a second start or end in a row adds nothing.
	/// </summary>
	private bool isActiveSaveState;

	public enum StateAction
	{
		Prev,
		Next,
		None
	}

	/// <summary>
	/// Records whether the last history move was an undo or a redo, which decides whether the next
	/// move or save steps the indices first.
	/// </summary>
	public StateAction stateAction = StateAction.None;
	private Transform[][] matrix;
	/// <summary>
	/// After a save, both indices point one past the last step.
	/// </summary>
	public int nextIndex;
	public int prevIndex;
	private List<TriangleItem> newTriangleItemList;
	private List<TriangleItem> oldTriangleItemList;
	/// <summary>
	/// Entry n of the new history holds step n's after state, and entry n of the old history its
	/// before state.
	/// </summary>
	List<List<TriangleItem>> newTriangleStateList = new List<List<TriangleItem>>();
	List<List<TriangleItem>> oldTriangleStateList = new List<List<TriangleItem>>();

	public void ActiveSaveState()
	{
		if (isActiveSaveState)
		{
			return;
		}

		isActiveSaveState = true;
		// Fresh lists are needed per step because the histories keep the saved lists by reference.
		// SaveOldState and SaveNewState need this to have run, since the lists start null.
		newTriangleItemList = new List<TriangleItem>();
		oldTriangleItemList = new List<TriangleItem>();
	}

	public void DeactiveSaveState()
	{
		if (!isActiveSaveState)
		{
			return;
		}

		isActiveSaveState = false;

		// After a redo the new entry lands past the redone one; after an undo it replaces the undone
		// ones. An undo or redo on an empty history leaves -1, which starts the list at 0.
		if (stateAction == StateAction.Next || nextIndex < 0)
		{
			nextIndex++;
			prevIndex++;
		}

		SaveState(newTriangleStateList, newTriangleItemList, nextIndex);
		SaveState(oldTriangleStateList, oldTriangleItemList, prevIndex);

		nextIndex++;
		prevIndex++;

		stateAction = StateAction.None;
	}

	private void SaveState(List<List<TriangleItem>> triangleStateList, List<TriangleItem> triangleItemList,
		int currentIndex)
	{
		// Removes every entry from currentIndex onward, then appends. For example, with 3 entries
		// and index 1, entries 1 and 2 are removed and the new list becomes entry 1.
		int count = triangleStateList.Count;

		for (int i = 0; i < count; i++)
		{
			if (currentIndex < triangleStateList.Count)
			{
				triangleStateList[currentIndex].Clear();
				triangleStateList.RemoveAt(currentIndex);
			}
		}

		triangleStateList.Add(triangleItemList);
	}

	/// <summary>
	/// Must be set before any save or apply; cells are found in it by reference.
	/// </summary>
	public void SetMatrix(Transform[][] matrix)
	{
		this.matrix = matrix;
	}

	public void SaveOldState(Transform targetImage)
	{
		int i = 0;
		int j = 0;

		// Linear search; break leaves only the inner loop. A transform that is not in the matrix
		// is recorded as cell 0, 0.
		for (int k = 0; k < matrix.Length; k++)
		{
			for (int l = 0; l < matrix[k].Length; l++)
			{
				if (matrix[k][l] == targetImage)
				{
					i = k;
					j = l;
					break;
				}
			}
		}

		// The material read before the change is what an undo restores.
		Material material = targetImage.GetComponent<MeshRenderer>().sharedMaterial;
		TriangleItem triangle = new TriangleItem(i, j, material);
		oldTriangleItemList.Add(triangle);
	}

	public void SaveNewState(Transform targetImage)
	{
		int i = 0;
		int j = 0;

		for (int k = 0; k < matrix.Length; k++)
		{
			for (int l = 0; l < matrix[k].Length; l++)
			{
				if (matrix[k][l] == targetImage)
				{
					i = k;
					j = l;
					break;
				}
			}
		}

		Material material = targetImage.GetComponent<MeshRenderer>().sharedMaterial;
		TriangleItem triangle = new TriangleItem(i, j, material);
		newTriangleItemList.Add(triangle);
	}

	/// <summary>
	/// Empties both histories and resets the indices, so undo and redo have nothing to apply.
	/// </summary>
	public void Clear()
	{
		Clear(newTriangleStateList);
		Clear(oldTriangleStateList);

		nextIndex = 0;
		prevIndex = 0;
		stateAction = StateAction.None;
	}

	private void Clear(List<List<TriangleItem>> triangleStateList)
	{
		int count = triangleStateList.Count;

		for (int i = 0; i < count; i++)
		{
			triangleStateList[i].Clear();
		}

		triangleStateList.Clear();
	}

	/// <summary>
	/// Redo. After two saves the indices are 2. Two undos leave them at 0 with old entry 0 applied;
	/// a redo then applies new entry 0 without stepping, because the last move was an undo. A
	/// second redo steps to 1, and a third is clamped back to 1, the last entry.
	/// </summary>
	public void NextState()
	{
		if (stateAction == StateAction.Next)
		{
			nextIndex++;
			prevIndex++;
		}

		stateAction = StateAction.Next;

		if (nextIndex <= 0)
		{
			nextIndex = 0;
			prevIndex = 0;
		}

		// On an empty history this sets both indices to -1, and ApplyState returns without
		// indexing.
		if (nextIndex >= newTriangleStateList.Count)
		{
			nextIndex = newTriangleStateList.Count - 1;
			prevIndex = oldTriangleStateList.Count - 1;
		}

		ApplyState(newTriangleStateList, nextIndex);
	}

	/// <summary>
	/// Undo. The first undo after a save is clamped from one past the end to the last step. Each
	/// further undo steps back one, stopping at step 0, which is then applied again.
	/// </summary>
	public void PrevState()
	{
		if (stateAction == StateAction.Prev)
		{
			nextIndex--;
			prevIndex--;
		}

		stateAction = StateAction.Prev;

		if (prevIndex <= 0)
		{
			prevIndex = 0;
			nextIndex = 0;
		}

		// Also covers an empty history, where both indices become -1.
		if (prevIndex > oldTriangleStateList.Count - 1)
		{
			prevIndex = oldTriangleStateList.Count - 1;
			nextIndex = oldTriangleStateList.Count - 1;
		}

		ApplyState(oldTriangleStateList, prevIndex);
	}

	private void ApplyState(List<List<TriangleItem>> triangleStateList, int currentIndex)
	{
		if (triangleStateList.Count == 0)
		{
			return;
		}

		// Only cells recorded in the step are rewritten, so all other cells keep their look.
		List<TriangleItem> item = triangleStateList[currentIndex];

		for (int i = 0; i < item.Count; i++)
		{
			int k = item[i].i;
			int l = item[i].j;
			Material material = item[i].material;
			matrix[k][l].GetComponent<MeshRenderer>().sharedMaterial = material;
		}
	}
}
