/*
 * Draws nothing and ignores dirty marks, giving an invisible UI Graphic.
 */
using UnityEngine.UI;

public class NonDrawingGraphic : Graphic
{
	public override void SetMaterialDirty() { }
	public override void SetVerticesDirty() { }

	protected override void OnPopulateMesh(VertexHelper vh) { vh.Clear(); }
}
