/*
 * Scales the design size to cover the main camera's view, then lowers the factor if the agreed
 * content area would no longer fit that view.
 */
using UnityEngine;

/// <summary>
/// 屏幕分辨率适配的算法，主要适配眼睛看到相同内容
/// </summary>
public class ResolutionHelper
{
	/// <summary>
	/// 设计时的标准宽高
	/// </summary>
	static float designWidth = 12.8f;
	static float designHeight = 19.2f;

	/// <summary>
	/// 这是约定内容不能超出的范围
	/// </summary>
	static float contentWidth = 10f;
	static float contentHeight = 17f;

	/// <summary>
	/// 获取当前适配的比例
	/// </summary>
	/// <returns>The scale.</returns>
	public static float GetScale()
	{
		var width = CameraHelper.GetWidth(Camera.main);
		var height = CameraHelper.GetHeight(Camera.main);
		//把当前的宽高与设计的宽高进行比较，求出比例
		var sx = width / designWidth;
		var sy = height / designHeight;
		//取较大的比例，然后缩放或者不缩放
		var scale = Mathf.Max(sx, sy);
		//缩放后的设计宽度
		var w = designWidth * scale;
        var h = designHeight * scale;
        // E.g. view 12.8×25.6: scale 1.333, width 17.07 overflows, content needs 13.33 > 12.8, so
        // scale becomes 1.28 and content fits exactly.
        if (w > width)
		{
			var needWidth = contentWidth * scale;
			if (width < needWidth)
			{
				scale *= width / needWidth;
				return scale;
			}
		}

		// Checked only when the width branch did not return.
		if (h > height)
		{
			var needHeight = contentHeight * scale;
			if (height < needHeight)
			{
				scale *= height / needHeight;
				return scale;
			}
		}

		return scale;
	}
}
