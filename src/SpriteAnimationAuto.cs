/*
 * Plays a flipbook animation from a sprite sheet laid out as _uvTieX columns by _uvTieY rows, by
 * moving the main texture offset. Start computes the cell size, clamps the frame range and
 * disables the component when there is no renderer. Update advances a fractional index and
 * rewrites the material only when the whole frame number changes.
 */
using System;
using UnityEngine;

public class SpriteAnimationAuto : MonoBehaviour
{
	protected Vector2 _size;

	protected Renderer _myRenderer;

	protected int _lastIndex = -1;

	protected int numFrames = 1;

	public float index;

	public int startFrame = 1;

	public int endFrame = 1;

	public int _uvTieX = 1;

	public int _uvTieY = 1;

	public float _fps = 10f;

	protected virtual void Start()
	{
		// Example: a 4x2 sheet gives a cell size of (0.25, 0.5), and numFrames becomes 7, the last
		// valid frame index.
		this._size = new Vector2(1f / this._uvTieX, 1f / this._uvTieY);
		this._myRenderer = base.renderer;
		if (this._myRenderer == null)
		{
			base.enabled = false;
		}
		this.numFrames = this._uvTieX * this._uvTieY - 1;
		if (this.endFrame > this.numFrames)
		{
			this.endFrame = this.numFrames;
		}
		if (this.startFrame > this.numFrames)
		{
			this.startFrame = this.numFrames;
		}
		this.startFrame = Math.Max(0, this.startFrame);
		// Setting _lastIndex one below startFrame forces the first Update to apply the starting
		// frame.
		this._lastIndex = this.startFrame - 1;
		this.index = this.startFrame;
	}

	protected virtual void Update()
	{
		this.index += Time.deltaTime * this._fps;
		if ((int)this.index != this._lastIndex)
		{
			// Once the index passes endFrame it restarts at startFrame, so frames from startFrame
			// to endFrame loop.
			if (this.index >= this.endFrame + 1)
			{
				this.index = this.startFrame;
			}
			int column = (int)this.index % this._uvTieX;
			int row = (int)this.index / this._uvTieX;
			// Rows count down from the top because texture v runs upward. Frame 5 on a 4x2 sheet
			// is column 1, row 1, giving offset (0.25, 0).
			Vector2 offset = new Vector2(column * this._size.x, 1f - this._size.y - row * this._size.y);
			this._myRenderer.material.SetTextureOffset("_MainTex", offset);
			this._myRenderer.material.SetTextureScale("_MainTex", this._size);
			this._lastIndex = (int)this.index;
		}
	}
}
