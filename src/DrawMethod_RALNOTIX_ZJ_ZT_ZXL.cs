/*
 * Builds one tie-beam solid. A rectangular beam is lofted between a top and a bottom outline, and
 * two round piles are lofted from circles at its ends. Each solid is rotated about Z and moved to
 * (x, y, z), then both piles are subtracted from the beam. The result is tagged with every input
 * value and colored from the "color" entry.
 */
using MainFormWithIterface;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Web;
using Mrx.Plugin;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using System.Web.UI;
using Point = Mrx.Plugin.Point;

namespace DrawMethod_RALNOTIX_ZJ_ZT_ZXL
{
	public class DrawMethod_RALNOTIX_ZJ_ZT_ZXL : IDrawMethod
	{

		#region RALNOTIX_ZJ_ZT_ZXL管理
		public (string[] sType, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod()
		{
			return (new string[] { "RALNOTIX_ZJ_ZT_ZXL" }, (s, d, tempIds) => {
				double ZJD = d["ZJD"], ZXLH1 = d["ZXLH1"], ZXLH2 = d["ZXLH2"], ZXLL = d["ZXLL"], ZXLW1 = d["ZXLW1"], ZXLW2 = d["ZXLW2"];
				double halfZJD = 0.5 * ZJD, halfZXLL = 0.5 * ZXLL;
				double angle = d["a"] * Math.PI / 180;
				// d["北偏角"] is added without conversion, so it must already be in radians; only "a"
				// is given in degrees.
				double radian = d["北偏角"] + angle - Math.PI / 2;	//转成弧度 与正北方向的夹角
				// Dividing by Math.Sin(angle) stretches a width along the skewed axis: ZXLW1 = 1
				// and a = 30 gives ZXLL_0 = 2, while a = 0 makes the divisor zero.
				double ZXLL_0 = ZXLW1 / Math.Sin(angle);	//放坡长度
				double ZXLL_1 = ZXLW2 / Math.Sin(angle);	//放坡长度
				double xx = d["x"], yy = d["y"], zz = d["z"];
				// In local coordinates x runs from -ZXLL_0-halfZJD to ZXLL_1-ZXLL_0+halfZJD: ZJD =
				// 1, ZXLW1 = 1, ZXLW2 = 3, a = 90 gives -1.5 to 2.5.
				Point[] topPoints = { new Point(-ZXLL_0-halfZJD, -halfZXLL, -ZXLH1), new Point(-ZXLL_0- halfZJD, halfZXLL, -ZXLH1),  new Point(ZXLL_1-ZXLL_0+ halfZJD, halfZXLL, -ZXLH1), new Point(ZXLL_1-ZXLL_0+ halfZJD, -halfZXLL, -ZXLH1) };
				Point[] bottomPoints= { new Point(-ZXLL_0 - halfZJD, -halfZXLL, -ZXLH1-ZXLH2), new Point(-ZXLL_0 - halfZJD, halfZXLL, -ZXLH1 - ZXLH2), new Point(ZXLL_1 - ZXLL_0 + halfZJD, halfZXLL, -ZXLH1 - ZXLH2), new Point(ZXLL_1 - ZXLL_0 + halfZJD, -halfZXLL, -ZXLH1 - ZXLH2) };
				ulong id0 = CCreateObject.CreatePline(ref topPoints[0], topPoints.Length, true);
				ulong id1 = CCreateObject.CreatePline(ref bottomPoints[0], bottomPoints.Length, true);
				ulong[] ids = { id0, id1 };
				ulong beamId = CCreateObject.LoftSolid(ref ids[0], ids.Length);
				foreach (var id in ids) CCreateObject.ObjectDelete(id);
				// Rotation about the local origin must precede the move, otherwise the solid would
				// turn about the world origin.
				CCreateObject.ObjectTransform_Z(beamId, radian);
				CCreateObject.ObjectMove(beamId, new Point(), new Point(xx, yy, zz));
				// The pile circles share the beam's end x positions and depth range.
				ulong circleId0 = CCreateObject.CreateCircle(new Point(-ZXLL_0 - halfZJD, 0, -ZXLH1), halfZJD);
				ulong circleId1 = CCreateObject.CreateCircle(new Point(-ZXLL_0 - halfZJD, 0, -ZXLH1- ZXLH2), halfZJD);
				ulong[] ids1 = {circleId0, circleId1};
				ulong pileId0 = CCreateObject.LoftSolid(ref ids1[0], ids1.Length);
				foreach (var id in ids1) CCreateObject.ObjectDelete(id);
				CCreateObject.ObjectTransform_Z(pileId0, radian);
				CCreateObject.ObjectMove(pileId0, new Point(), new Point(xx, yy, zz));
				ulong circleId2 = CCreateObject.CreateCircle(new Point(ZXLL_1 - ZXLL_0 + halfZJD, 0, -ZXLH1), halfZJD);
				ulong circleId3 = CCreateObject.CreateCircle(new Point(ZXLL_1 - ZXLL_0 + halfZJD, 0, -ZXLH1 - ZXLH2), halfZJD);
				ulong[] ids2 = { circleId2, circleId3 };
				ulong pileId1 = CCreateObject.LoftSolid(ref ids2[0], ids2.Length);
				foreach (var id in ids2) CCreateObject.ObjectDelete(id);
				CCreateObject.ObjectTransform_Z(pileId1, radian);
				CCreateObject.ObjectMove(pileId1, new Point(), new Point(xx, yy, zz));
				// The piles are cut one at a time, with the first difference feeding the second.
				ulong[] ids3 = { beamId, pileId0 };
				ulong cutBeamId = CCreateObject.BoolDiff(ref ids3[0], ids3.Length);
				ids3 = new ulong[] { cutBeamId, pileId1 };
				ulong tieBeamId = CCreateObject.BoolDiff(ref ids3[0], ids3.Length);
				foreach (var i in s)
					Tools.AddXData(tieBeamId, i.Key, i.Value);
				// Numbers are stored as text through ToString.
				foreach (var i in d)
					Tools.AddXData(tieBeamId, i.Key, i.Value.ToString());
				// A missing or unparseable "color" string throws here, after the solid is already
				// built.
				Color color = (Color)new WebColorConverter().ConvertFromString(s["color"]);
				Tools.SetObjectColor(tieBeamId, color.R, color.G, color.B);
			});
		}

		#endregion
	}
}
