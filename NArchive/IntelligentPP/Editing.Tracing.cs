/*
 * Traces the outline of a shape in a bitmap pixel by pixel, then uses that outline to report its
 * bounds or to paint over what lies outside it. Start can filter, sharpen and raise contrast in
 * img, picks InitialPoint on the middle row, and hands off to StartIteration, which calls ITER
 * repeatedly to pick each next neighbour and appends every step to PointList. Tracing stops when
 * the walk returns beside PointList[0], leaves the image, exceeds MaxIterations, or revisits
 * points; on a revisit it can restart from FindNewIPoint, nesting no deeper than MaxDepth.
 * lastSuccessful and critical, set while tracing, decide whether Isolate and Resize use PointList
 * at all. PointList, total_i and the cached bounds persist across calls, so Reset runs before each
 * trace. Function chooses the pixel test delegate func.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
namespace IntelligentPP {
	public static partial class Editing {
		public partial class AdvancedIteration {
			#region ITER Matrix
			/// <summary>
			/// Picks the next outline pixel from the eight neighbours of p, where pp is the pixel
			/// the walk came from. If all eight neighbours pass check, the diagonals are tried
			/// through IsAttached in the order tr, br, bl, tl; if none qualifies, critical is set
			/// and the normal choice follows. The left and right columns of passing neighbours are
			/// then counted. For example, with tl and ll passing and no right-hand neighbour
			/// passing, left is 2 and right is 0, so the sweep starts at rr. Both sweeps run
			/// counterclockwise on screen and skip pp; if nothing qualifies, pp is returned and the
			/// walk backtracks.
			/// </summary>
			Point ITER(Point p, Point pp) {
				Point tl = new Point(p.X - 1, p.Y - 1);
				Point tt = new Point(p.X, p.Y - 1);
				Point tr = new Point(p.X + 1, p.Y - 1);
				Point rr = new Point(p.X + 1, p.Y);
				Point br = new Point(p.X + 1, p.Y + 1);
				Point bb = new Point(p.X, p.Y + 1);
				Point bl = new Point(p.X - 1, p.Y + 1);
				Point ll = new Point(p.X - 1, p.Y);
				bool _tl = check(tl, pp);
				bool _tt = check(tt, pp);
				bool _tr = check(tr, pp);
				bool _rr = check(rr, pp);
				bool _br = check(br, pp);
				bool _bb = check(bb, pp);
				bool _bl = check(bl, pp);
				bool _ll = check(ll, pp);

				//critical
				if (_tl & _tt & _rr & _br & _tr & _bb & _bl & _ll) {
					if (IsAttached(tr)) {
						return tr;
					}
					if (IsAttached(br)) {
						return br;
					}
					if (IsAttached(bl)) {
						return bl;
					}
					if (IsAttached(tl)) {
						return tl;
					}
					critical=true;
				}
				

				int trueLeftSideP = (_tl ? 1 : 0) + (_ll ? 1 : 0) + (_bl ? 1 : 0);
				int trueRightSideP = (_tr ? 1 : 0) + (_rr ? 1 : 0) + (_br ? 1 : 0);
				bool cond = false;
				// On a tie the right-first sweep is used only when the previous pixel lies on the
				// row below p.
				if (trueRightSideP == trueLeftSideP) {
					cond = pp.Y == bl.Y;
				}
				if (trueRightSideP < trueLeftSideP || cond) {
					if (_rr && rr != pp) {
						return rr;
					}
					if (_tr && tr != pp) {
						return tr;
					}
					if (_tt && tt != pp) {
						return tt;
					}
					if (_tl && tl != pp) {
						return tl;
					}
					if (_ll && ll != pp) {
						return ll;
					}
					if (_bl && bl != pp) {
						return bl;
					}
					if (_bb && bb != pp) {
						return bb;
					}
					if (_br && br != pp) {
						return br;
					}
				} else {
					if (_ll && ll != pp) {
						return ll;
					}
					if (_bl && bl != pp) {
						return bl;
					}
					if (_bb && bb != pp) {
						return bb;
					}
					if (_br && br != pp) {
						return br;
					}
					if (_rr && rr != pp) {
						return rr;
					}
					if (_tr && tr != pp) {
						return tr;
					}
					if (_tt && tt != pp) {
						return tt;
					}
					if (_tl && tl != pp) {
						return tl;
					}
				}
				return pp;
			}
            #endregion

            /// <summary>
            /// Moves the scan row f down by one twenty-fifth of the image height and takes the
            /// pixel just left of the first pixel darker than MaxBrightness. A dark pixel in column
            /// 0 gives x = -1, and a row with no dark pixel leaves x at 0.
            /// </summary>
            public void RepositionIPoint() {
				f += img.Height / 25;
				int x=0;
				for (int i = 0; i < img.Width; i++) {
					if(img.GetPixel(i, f).GetBrightness()<MaxBrightness) {
						x = i-1;
						break;
					}
				}
				InitialPoint = new Point(x, f);
			}

			/// <summary>
			/// Searches near fp for a new start point that neither PointList nor lips already
			/// holds. Radii run 1, 4, 7, 10 and 13, each with offsets ±r, ±2r and ±3r. Every offset
			/// moves both a row and a column, and each yields four edge candidates: the first dark
			/// pixel from the left and from the right of the row, and from the top and from the
			/// bottom of the column. For r = 1 that is 6 offsets × 4 = 24 candidates. The list l is
			/// not cleared between radii, so earlier candidates compete again.
			/// </summary>
			public void RepositionIPoint(Point fp) {
				List<IPointCandidate> l = new List<IPointCandidate>();
				Point ip = new Point(-1, -1);
				for (int r = 1; r < 15; r+=3) {
					
					List<int> il = new List<int>();
					il.Add(r);
					il.Add(-r);
					il.Add(r*2);
					il.Add(-r*2);
					il.Add(r*3);
					il.Add(-r*3);
					foreach (int cr in il) {
						if (cr == 0) {
							continue;
						}
						int cy = fp.Y + cr;
						int cx = fp.X + cr;
						// Offsets that fall outside the image are moved to row or column 0 rather
						// than skipped.
						if (cy >= img.Height || cy < 0) {
							cy = 0;
						}
						if (cx >= img.Width || cx < 0) {
							cx = 0;
						}
						int d = 0;
						Point Point1, Point2, Point3, Point4;
						for (int i = 0; i < img.Width; i++) {
							if (img.GetPixel(i, cy).GetBrightness() < MaxBrightness) {
								d = i - 1;
								break;
							}
						}
						Point1 = new Point(d, cy);
						l.Add(new IPointCandidate() { SquaredDistance = (int)Math.Pow(Math.Abs((double)fp.X - Point1.X), 2) + (int)Math.Pow(Math.Abs((double)fp.Y - Point1.Y), 2), Point = Point1 });
						d = 0;
						for (int i = img.Width - 1; i >= 0; i--) {
							if (img.GetPixel(i, cy).GetBrightness() < MaxBrightness) {
								d = i + 1;
								break;
							}
						}
						Point2 = new Point(d, cy);
						l.Add(new IPointCandidate() { SquaredDistance = (int)Math.Pow(Math.Abs((double)fp.X - Point2.X), 2) + (int)Math.Pow(Math.Abs((double)fp.Y - Point2.Y), 2), Point = Point2 });
						d = 0;
						for (int i = 0; i < img.Height; i++) {
							if (img.GetPixel(cx, i).GetBrightness() < MaxBrightness) {
								d = i - 1;
								break;
							}
						}
						Point3 = new Point(cx, d);
						l.Add(new IPointCandidate() { SquaredDistance = (int)Math.Pow(Math.Abs((double)fp.X - Point3.X), 2) + (int)Math.Pow(Math.Abs((double)fp.Y - Point3.Y), 2), Point = Point3 });
						d = 0;
						for (int i = img.Height - 1; i >= 0; i--) {
							if (img.GetPixel(cx, i).GetBrightness() < MaxBrightness) {
								d = i + 1;
								break;
							}
						}
						Point4 = new Point(cx, d);
						l.Add(new IPointCandidate() { SquaredDistance = (int)Math.Pow(Math.Abs((double)fp.X - Point4.X), 2) + (int)Math.Pow(Math.Abs((double)fp.Y - Point4.Y), 2), Point = Point4 });

					}
					// The nearest candidate by squared distance is chosen, and lips records it so
					// later calls pass over it. If every radius fails, InitialPoint becomes (-1,
					// -1).
					List<IPointCandidate> sl = l.OrderBy(o => o.SquaredDistance).ToList();
					foreach (IPointCandidate s in sl) {
						if (!PointList.Contains(s.Point) && !lips.Contains(s.Point)) {
							lips.Add(s.Point);
							ip = s.Point;
							break;
						}
					}
					if (ip != new Point(-1, -1)) {
						break;
					}
				}
				InitialPoint = ip;
			}

			public void ApplyFilterNow() {
				img = FilterR(img, FilterFactor, FilterSimplification);
			}

			public void ApplyContrastNow() {
				img = ApplyMatrix(img, ColorMatrixModes.Contrast(ContrastIndex));
			}

			public void ApplySharpenNow() {
				img = Sharpen(img, SharpenIndex);
			}

			/// <summary>
			/// The filters apply in a fixed order: R filter, then sharpen, then contrast. info is
			/// built from the processed img.
			/// </summary>
			public bool Start() {
				Reset();
				if (ApplyRFilter) {
					img = FilterR(img, FilterFactor, FilterSimplification);
				}
				if (ApplySharpen) {
					img = Sharpen(img, SharpenIndex);
				}
				if (ApplyContrast) {
					img = ApplyMatrix(img, ColorMatrixModes.Contrast(ContrastIndex));
				}
				if (func == HomogenisationEndComparision) {
					GetCC();
					MessageBox.Show(cc.Count.ToString());
				}
				info=new Information(img);
				// Walks the middle row from the left, passing the previous pixel as pp, and stops
				// just before the first pixel that fails check. If every pixel passes, x stays 0.
				if (!SetIndependentIP) {
					int x = 0;
					f = img.Height / 2;
					Point tpp = new Point(0, f);
					for (int i = 0; i < img.Width; i++) {
						if (i != 0) {
							tpp = new Point(i - 1, f);
						}
						if (!check(new Point(i, f), tpp)) {
							x = i - 1;
							break;
						}
					}
					InitialPoint = new Point(x, f);
				}
				// InitialPoint is stored first because StartIteration detects closure by comparing
				// against PointList[0].
				PointList.Add(InitialPoint);
				// The seed previous point lies two pixels to the left, outside the
				// 8-neighbourhood, so ITER excludes no neighbour on the first step.
				bool ok = StartIteration(InitialPoint, new Point(InitialPoint.X - 2, InitialPoint.Y), 0);
				lastSuccessful = ok;
				return ok;
			}

			/// <summary>
			/// Traces again from the current InitialPoint on the current img, without filtering or
			/// rescanning the middle row.
			/// </summary>
			public bool Restart() {
				Reset();
				PointList.Add(InitialPoint);
				bool ok=StartIteration(InitialPoint, new Point(InitialPoint.X - 2, InitialPoint.Y), 0);
				lastSuccessful = ok;
				return ok;
			}

			/// <summary>
			/// Returns true only when the walk closes back on PointList[0]. i limits steps per
			/// call, while total_i counts steps across nested calls and is cleared only by Reset.
			/// </summary>
			private bool StartIteration(Point InitialPoint, Point pp, int depth) {
				this.np = ITER(InitialPoint, pp);
				pp = InitialPoint;
				if (IsInImage(np)) PointList.Add(np);
				bool next = true;
				bool isInSurvey = false;
				int i = 0;
				int showedUp=0;
				bool fpFound = false;
				Point SI=new Point(0,0);
				while (next) {
					i++;
					total_i++;
					Point new_ip = ITER(np, pp);
					// Coordinates from -1 up to Width or Height inclusive are tolerated here, but
					// IsInImage still decides what enters PointList.
					if (!(new_ip.X>-2 && new_ip.Y>-2 && new_ip.X <= img.Width && new_ip.Y<=img.Height)) {
						isInSurvey = false;
						break;
					}
					// Two consecutive steps onto already traced points, other than pp, count as a
					// loop, and SI records where the second one landed.
					if (new_ip!=pp && PointList.Contains(new_ip)) {
						showedUp++;
						if (showedUp==2) {
							SI = new_ip;
							fpFound = true;
							break;
						}
					} else {
						showedUp = 0;
					}
					pp = np;
					np = new_ip;
					if (IsInImage(np)) PointList.Add(np);
					// Closure needs more than 10 total steps, so the first moves away from the
					// start cannot end the trace. A point on the start row that has PointList[0]
					// as a neighbour also counts.
					if (new_ip == PointList[0] && total_i>10) {
						next = false;
						isInSurvey = true;
					} else if (new_ip.Y == PointList[0].Y && total_i > 10) {
						if (GetNeighbors(new_ip).Contains(PointList[0])) {
							next = false;
							isInSurvey = true;
						}
					}
					if (i > MaxIterations) {
						next = false;
					}
				}
				// The nested trace's result replaces this one. PointList keeps growing, and its
				// first entry stays the original start.
				if(fpFound && depth <= MaxDepth) {
					IPointSet ps = FindNewIPoint(SI);
					isInSurvey=StartIteration(ps.Point, ps.PP, depth+1);
				}
				return isInSurvey;
			}

			/// <summary>
			/// Points outside the canvas make SetPixel throw; the empty catch skips them so the
			/// rest are still drawn.
			/// </summary>
			public void WriteShapeBitmap(string path) {
				Bitmap bPicture = new Bitmap(oi.Width, oi.Height);
				foreach (Point p in PointList) {
					try {
						bPicture.SetPixel(p.X, p.Y, Color.Red);
					} catch { }
				}
				bPicture.Save(path);
				bPicture.Dispose();
			}

			/// <summary>
			/// Keeps every nth element from index 0; for example, 10 items with n = 3 keep indexes
			/// 0, 3, 6 and 9. n must be at least 1, or the loop never advances.
			/// </summary>
			public List<T> GetNth<T>(List<T> list, int n) {
				List<T> reList = new List<T>();
				for (int i = 0; i < list.Count; i += n) {
					reList.Add(list[i]);
				}
				return reList;
			}

			/// <summary>
			/// Burns the current outline into a copy of oi in black, writes it to tn1.bmp in the
			/// working directory, and traces that copy with the Brightness test. The old points
			/// move to BlackList, which Isolate treats as background, and the new trace replaces
			/// PointList.
			/// </summary>
			public void RedrawShape() {
				Bitmap b = new Bitmap(oi);
				foreach (Point p in PointList) {
					b.SetPixel(p.X, p.Y, Color.Black);
				}
				b.Save("tn1.bmp");
				AdvancedIteration ai = new AdvancedIteration(b);
				ai.Function = Functions.Brightness;
				ai.Start();
				BlackList.AddRange(PointList);
				PointList = ai.PointList;
			}

			/// <summary>
			/// Same as RedrawShape, but the new trace is appended to PointList and BlackList is
			/// left alone.
			/// </summary>
			public void ThickenShape() {
				Bitmap b = new Bitmap(oi);
				foreach (Point p in PointList) {
					b.SetPixel(p.X, p.Y, Color.Black);
				}
				b.Save("tn1.bmp");
				AdvancedIteration ai = new AdvancedIteration(b);
				ai.Function = Functions.Brightness;
				ai.Start();
				PointList.AddRange(ai.PointList);
			}

			private void PrintPointSpanList(List<PointSpan> list) {
				StringBuilder sb = new StringBuilder();
				foreach (PointSpan ps in list) {
					sb.Append(ps.FirstPoint.X + ";" + ps.FirstPoint.Y + " - " + ps.LastPoint.X + ";" + ps.LastPoint.Y + Environment.NewLine);
				}
				MessageBox.Show(sb.ToString());
			}

			/// <summary>
			/// Returns a copy of oi with the color c painted over the area outside the traced
			/// shape, or oi itself when the last trace failed or the trace was critical without
			/// AllowCriticalIso.
			/// </summary>
			public Bitmap Isolate(Color c) {
				SpanContext isoState = new SpanContext();
				if (!lastSuccessful) {
					return oi;
				} else if (critical && !AllowCriticalIso) {
					return oi;
				}
				isoState.bmp = new Bitmap(oi);
				PointList.Sort(delegate (Point o1, Point o2)
				{
					if (o1.X > o2.X) return 1;
					else if (o1.X < o2.X) return -1;
					else return o1.Y - o2.Y;
				});
				List<Point> sortedX = PointList.OrderBy(o => o.X).ThenBy(s => s.Y).ToList();
				List<Point> sortedY = PointList.OrderBy(o => o.Y).ThenBy(s => s.X).ToList();
				int x_max = sortedX.Last().X;
				int x_min = sortedX.First().X;
				int y_max = sortedY.Last().Y;
				int y_min = sortedY.First().Y;
				// An opaque or partly opaque color fills whole strips left of x_min and right of
				// x_max. A fully transparent color would blend to no change under the default
				// source-over compositing, so that branch writes pixels with SetPixel, covering
				// only the four corner blocks outside the bounding box.
				if (c.A != 0) {
					using (Graphics g = Graphics.FromImage(isoState.bmp))
					using (SolidBrush b = new SolidBrush(c)) {
						g.FillRectangle(b, new Rectangle(0, 0, x_min + 1, isoState.bmp.Height));
						g.FillRectangle(b, new Rectangle(x_max, 0, isoState.bmp.Width - x_max, isoState.bmp.Height));
					}
				} else {
					for (int i = 0; i <= x_min; i++) {
						for (int j = 0; j <= y_min; j++) {
							isoState.bmp.SetPixel(i, j, c);
						}

						for (int j = y_max; j < isoState.bmp.Height; j++) {
							isoState.bmp.SetPixel(i, j, c);
						}
					}
					for (int i = x_max; i < isoState.bmp.Width; i++) {
						for (int j = 0; j <= y_min; j++) {
							isoState.bmp.SetPixel(i, j, c);
						}

						for (int j = y_max; j < isoState.bmp.Height; j++) {
							isoState.bmp.SetPixel(i, j, c);
						}
					}
				}
				isoState.XRowsExceptions = new List<int>();
				isoState.YRowsExceptions = new List<int>();
				int k = 0;
				while (k < sortedX.Count) {
					ColumnState columnState = new ColumnState();
					columnState.CurrentX = sortedX[k].X;
					List<Point> ps = new List<Point>();
					// Collects the traced points in column CurrentX. The inner loop overshoots by
					// one index, which k-- undoes before the final k++.
					while (sortedX[k].X == columnState.CurrentX) {
						ps.Add(sortedX[k]);
						k++;
						if (k == sortedX.Count) {
							break;
						}
					}
					k--;
					List<PointSpan> spans = new List<PointSpan>();
					Point FirstPoint = ps[0];
					Point LastPoint = FirstPoint;
					// Splits the column into runs of consecutive Y; for example, Y values 3, 4, 5
					// and 9 give spans 3–5 and 9–9.
					for (int i = 0; i < ps.Count; i++) {
						if (i == 0) {
							FirstPoint = ps[0];
						} else {
							if (ps[i - 1].Y + 1 == ps[i].Y) {
								LastPoint = ps[i];
							} else {
								spans.Add(new PointSpan() { FirstPoint = FirstPoint, LastPoint = LastPoint });
								FirstPoint = ps[i];
								LastPoint = FirstPoint;
							}
						}
					}
					spans.Add(new PointSpan() { FirstPoint = FirstPoint, LastPoint = LastPoint });
					List<PointSpan> CorrectedPointSpans = new List<PointSpan>();
					foreach (PointSpan ps2 in spans) {
						// A span end counts as bordering background when the pixel beyond it is in
						// BlackList or passes check. If neither end does, only the two end pixels
						// are kept. If exactly one does, the whole span is kept. If both do, the
						// span is dropped.
						bool TPointIsBack = BlackList.Contains(new Point(ps2.FirstPoint.X, ps2.FirstPoint.Y - 1)) || check(new Point(ps2.FirstPoint.X, ps2.FirstPoint.Y - 1), ps2.FirstPoint);
						bool BPointIsBack = BlackList.Contains(new Point(ps2.LastPoint.X, ps2.LastPoint.Y + 1)) || check(new Point(ps2.LastPoint.X, ps2.LastPoint.Y + 1), ps2.LastPoint);
						if (!TPointIsBack && !BPointIsBack) {
							CorrectedPointSpans.Add(new PointSpan() { FirstPoint = ps2.FirstPoint, LastPoint = ps2.FirstPoint });
							CorrectedPointSpans.Add(new PointSpan() { FirstPoint = ps2.LastPoint, LastPoint = ps2.LastPoint });
						} else if (!TPointIsBack || !BPointIsBack) {
							CorrectedPointSpans.Add(ps2);
						}
					}
					// isoState and columnState pass by ref, so SplitColumnSpans can change them;
					// each span it returns is painted in c on this column.
					foreach (PointSpan itps in SplitColumnSpans(CorrectedPointSpans, ref isoState, ref columnState)) {
						for (int i = itps.FirstPoint.Y; i <= itps.LastPoint.Y; i++) {
							isoState.bmp.SetPixel(columnState.CurrentX, i, c);
						}
					}
					k++;
				}
				int l = 0;
				// The same run, span and painting steps are repeated along rows, using left and
				// right neighbours.
				while (l < sortedY.Count) {
					RowState rowState = new RowState();
					rowState.CurrentY = sortedY[l].Y;
					List<Point> ps = new List<Point>();
					while (sortedY[l].Y == rowState.CurrentY) {
						ps.Add(sortedY[l]);
						l++;
						if (l == sortedY.Count) {
							break;
						}
					}
					l--;
					List<PointSpan> spans = new List<PointSpan>();
					Point FirstPoint = ps[0];
					Point LastPoint = FirstPoint;
					for (int i = 0; i < ps.Count; i++) {
						if (i == 0) {
							FirstPoint = ps[0];
						} else {
							if (ps[i - 1].X + 1 == ps[i].X) {
								LastPoint = ps[i];
							} else {
								spans.Add(new PointSpan() { FirstPoint = FirstPoint, LastPoint = LastPoint });
								FirstPoint = ps[i];
								LastPoint = FirstPoint;
							}
						}
					}
					spans.Add(new PointSpan() { FirstPoint = FirstPoint, LastPoint = LastPoint });
					List<PointSpan> CorrectedPointSpans = new List<PointSpan>();
					foreach (PointSpan ps2 in spans) {
						bool LPointIsBack = BlackList.Contains(new Point(ps2.FirstPoint.X - 1, ps2.FirstPoint.Y)) || check(new Point(ps2.FirstPoint.X - 1, ps2.FirstPoint.Y), ps2.FirstPoint);
						bool RPointIsBack = BlackList.Contains(new Point(ps2.LastPoint.X + 1, ps2.LastPoint.Y)) || check(new Point(ps2.LastPoint.X + 1, ps2.LastPoint.Y), ps2.LastPoint);
						if (!LPointIsBack && !RPointIsBack) {
							CorrectedPointSpans.Add(new PointSpan() { FirstPoint = ps2.FirstPoint, LastPoint = ps2.FirstPoint });
							CorrectedPointSpans.Add(new PointSpan() { FirstPoint = ps2.LastPoint, LastPoint = ps2.LastPoint });
						} else if (!LPointIsBack || !RPointIsBack) {
							CorrectedPointSpans.Add(ps2);
						}
					}
					foreach (PointSpan itps in SplitRowSpans(CorrectedPointSpans, ref isoState, ref rowState)) {
						for (int i = itps.FirstPoint.X; i <= itps.LastPoint.X; i++) {
							isoState.bmp.SetPixel(i, rowState.CurrentY, c);
						}
					}
					l++;
				}
				// For each column listed in XRowsExceptions, paints from the top down to the
				// topmost traced point and from the bottommost traced point to the bottom edge.
				foreach (int i in isoState.XRowsExceptions) {
					int[] yvalues = PointList.Where(x=>x.X==i).Select(x=>x.Y).ToArray();
					for (int j = 0; j < yvalues.Min(); j++) {
						isoState.bmp.SetPixel(i, j, c);
					}
					for (int j = yvalues.Max(); j < isoState.bmp.Height; j++) {
						isoState.bmp.SetPixel(i, j, c);
					}
				}
				// Rows listed in YRowsExceptions are painted the same way, leftwards from the
				// leftmost traced point and rightwards from the rightmost.
				foreach (int i in isoState.YRowsExceptions) {
					int[] xvalues = PointList.Where(x => x.Y == i).Select(x => x.X).ToArray();
					for (int j = 0; j < xvalues.Min(); j++) {
						isoState.bmp.SetPixel(j, i, c);
					}
					for (int j = xvalues.Max(); j < isoState.bmp.Width; j++) {
						isoState.bmp.SetPixel(j, i, c);
					}
				}
				return isoState.bmp;
			}

			/// <summary>
			/// Returns the whole image when the last trace failed. Otherwise it uses the bounds,
			/// which are computed once and cached until Reset sets them back to -1. Width and
			/// height are differences, so x from 10 to 20 gives a width of 10.
			/// </summary>
			public Rectangle Resize() {
				if (!lastSuccessful) {
					return new Rectangle(0, 0, img.Width, img.Height);
				}
				if (x_max != -1 && x_min != -1 && y_max != -1 && y_min != -1) {
					return new Rectangle(x_min, y_min, x_max - x_min, y_max - y_min);
				}
				PointList.Sort(delegate (Point o1, Point o2)
				{
					if (o1.X > o2.X) return 1;
					else if (o1.X < o2.X) return -1;
					else return o1.Y - o2.Y;
				});
				List<Point> sortedX = PointList.OrderBy(o => o.X).ThenBy(s => s.Y).ToList();
				List<Point> sortedY = PointList.OrderBy(o => o.Y).ThenBy(s => s.X).ToList();
				x_max = sortedX.Last().X;
				x_min = sortedX.First().X;
				y_max = sortedY.Last().Y;
				y_min = sortedY.First().Y;
				return new Rectangle(x_min, y_min, x_max - x_min, y_max - y_min);
			}

			/// <summary>
			/// BlackList and lips are not cleared here, so they carry over between traces.
			/// </summary>
			public void Reset() {
				total_i = 0;
				PointList.Clear();
				x_min = x_max = y_min = y_max = -1;
				critical = false;
			}

			/// <summary>
			/// Write-only setter that maps each enum value to its comparison method. Any value not
			/// listed, including Functions.Brightness, selects Brightness.
			/// </summary>
			public Functions Function {
				set {
					if (value == Functions.IBrightness) {
						func = IBrightness;
					} else if (value == Functions.BrightnessDifference) {
						func = BrightnessDifference;
					} else if (value == Functions.RGBMaxDifference) {
						func = RGBMaxDifference;
					} else if (value == Functions.RGBTotalDifference) {
						func = RGBTotalDifference;
					} else if (value == Functions.Euclidean) {
						func = Euclidean;
					} else if (value == Functions.ColorDistanceS1) {
						func = ColorDistanceS1;
					} else if (value == Functions.ColorDistanceA2) {
						func = ColorDistanceA2;
					} else if (value == Functions.DeltaE) {
						func=DeltaE;
					} else if(value==Functions.HomogenisationEndComparision) {
						func=HomogenisationEndComparision;
					} else if(value==Functions.IIBrightness) {
						func=IIBrightness;
					} else {
						func = Brightness;
					}
				}
			}

			/// <summary>
			/// True when the pixel at p is at least as bright as MaxBrightness on the 0–1 HSL
			/// lightness scale; pp is ignored.
			/// </summary>
			private bool Brightness(Point p, Point pp) {
				return img.GetPixel(p.X, p.Y).GetBrightness() >= MaxBrightness;
			}
		}
	}
}
