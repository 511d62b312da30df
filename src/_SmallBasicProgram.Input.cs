/*
 * Handles one step of player input on a grid: when the step gate is open, it moves the player one
 * cell in the first direction whose key flag is set and whose neighbouring cell allows it. The
 * grids level, ground and chestarray are read as [row][column], with posy as the row and posx as
 * the column. Pushing moves an item's id in chestarray and its marker 2 in level two cells along,
 * and restores the vacated cell from ground. A push also plays a sound, stores times and ids for
 * other code, and animates the item's shape. Every accepted move increments moves, resets newmove
 * and redraws the counter box.
 */
using Microsoft.SmallBasic.Library;

	internal sealed partial class _SmallBasicProgram {
		/// <summary>
		/// Takes at most one move per call because the four direction tests form an else-if chain:
		/// posx+1 first, then posx-1, then posy+1, then posy-1. The key flags and newmove must be
		/// set before the call.
		/// </summary>
		internal static void input() {
			// Input is accepted only while newmove is at least 25 and blink is 0. A successful
			// move sets newmove back to 0, so no further input is taken until newmove is raised
			// again.
			if (Primitive.ConvertToBoolean(Primitive.op_And((newmove >= (Primitive)25d), blink == (Primitive)0d))) {
				// A neighbour value of 2 or less lets this branch proceed. A value above 2 fails
				// the whole condition, so the chain goes on to test the next key flag.
				if (Primitive.ConvertToBoolean(Primitive.op_And(brightkey == @true, (Primitive.GetArrayValue(Primitive.GetArrayValue(level, posy), posx + (Primitive)1d) <= (Primitive)2d)))) {
					// Push rule: the neighbour must hold 2 in level and have ground 1 or less, and
					// the cell beyond must be 1 or less in level or have ground 3. For example,
					// level values 2 then 0 to the right, with ground 0 under the 2, allow a push.
					// Values 2 then 2 do not, unless the ground beyond is 3.
					if (Primitive.ConvertToBoolean(Primitive.op_And(Primitive.op_And(Primitive.GetArrayValue(Primitive.GetArrayValue(level, posy), posx + (Primitive)1d) == (Primitive)2d, (Primitive.GetArrayValue(Primitive.GetArrayValue(ground, posy), posx + (Primitive)1d) <= (Primitive)1d)), Primitive.op_Or((Primitive.GetArrayValue(Primitive.GetArrayValue(level, posy), posx + (Primitive)2d) <= (Primitive)1d), Primitive.GetArrayValue(Primitive.GetArrayValue(ground, posy), posx + (Primitive)2d) == (Primitive)3d)))) {
						// Copies the item's id from the neighbour to the cell beyond before the
						// next line overwrites the neighbour, so swapping these two lines would
						// copy 99 instead. SetArrayValue returns the updated row, which is then
						// stored back into chestarray at row posy.
						chestarray = Primitive.SetArrayValue(Primitive.SetArrayValue(Primitive.GetArrayValue(Primitive.GetArrayValue(chestarray, posy), posx + (Primitive)1d), Primitive.GetArrayValue(chestarray, posy), posx + (Primitive)2d), chestarray, posy);
						// The vacated neighbour gets 99 in chestarray.
						chestarray = Primitive.SetArrayValue(Primitive.SetArrayValue((Primitive)99d, Primitive.GetArrayValue(chestarray, posy), posx + (Primitive)1d), chestarray, posy);
						// The neighbour's level value is restored from ground, which the push rule
						// limits to 1 or less. As a result, the move test below passes after every
						// push and the player steps into the freed cell.
						level = Primitive.SetArrayValue(Primitive.SetArrayValue(Primitive.GetArrayValue(Primitive.GetArrayValue(ground, posy), posx + (Primitive)1d), Primitive.GetArrayValue(level, posy), posx + (Primitive)1d), level, posy);
						// The cell beyond now carries 2, so on later moves it blocks the player or
						// is pushed, just as the neighbour was.
						level = Primitive.SetArrayValue(Primitive.SetArrayValue((Primitive)2d, Primitive.GetArrayValue(level, posy), posx + (Primitive)2d), level, posy);
						// Stopping before playing makes each push start the sound from the
						// beginning.
						Sound.Stop((path + (Primitive)@"/sokocute01.wav"));
						Sound.Play((path + (Primitive)@"/sokocute01.wav"));
						// When the item lands on ground 3, the current clock time, the item's id
						// and gemzoom = 1 are stored. The id is read after the copy above, so it
						// is the pushed item's id.
						if (Primitive.ConvertToBoolean(Primitive.GetArrayValue(Primitive.GetArrayValue(ground, posy), posx + (Primitive)2d) == (Primitive)3d)) {
							watertime = Clock.ElapsedMilliseconds;
							gemwater = Primitive.GetArrayValue(Primitive.GetArrayValue(chestarray, posy), posx + (Primitive)2d);
							gemzoom = (Primitive)1d;
						}
						// Records a change when the item crosses between ground 1 and ground 0 or
						// less, in either direction: neighbour ≤0 with beyond 1, or neighbour 1
						// with beyond ≤0. Moves from 1 to 1, or between two cells ≤0, record
						// nothing. gemx and gemy hold the item's new cell.
						if (Primitive.ConvertToBoolean(Primitive.op_Or(Primitive.op_And(Primitive.GetArrayValue(Primitive.GetArrayValue(ground, posy), posx + (Primitive)2d) == (Primitive)1d, (Primitive.GetArrayValue(Primitive.GetArrayValue(ground, posy), posx + (Primitive)1d) <= (Primitive)0d)), Primitive.op_And((Primitive.GetArrayValue(Primitive.GetArrayValue(ground, posy), posx + (Primitive)2d) <= (Primitive)0d), Primitive.GetArrayValue(Primitive.GetArrayValue(ground, posy), posx + (Primitive)1d) == (Primitive)1d)))) {
							gemtime = Clock.ElapsedMilliseconds;
							gemchng = Primitive.GetArrayValue(Primitive.GetArrayValue(chestarray, posy), posx + (Primitive)2d);
							gemy = posy;
							gemx = posx + (Primitive)2d;
						}
						// The item slides over 400 ms to pixel x = column*50 + korrx and y =
						// row*40. For example, posx 3 and korrx 10 give x = 5*50 + 10 = 260. The
						// shape comes from crystalbnk when the item leaves ground 1 and from
						// crystalimg otherwise, indexed by the item's id in both cases.
						if (Primitive.ConvertToBoolean(Primitive.GetArrayValue(Primitive.GetArrayValue(ground, posy), posx + (Primitive)1d) == (Primitive)1d)) {
							Shapes.Animate(Primitive.GetArrayValue(crystalbnk, Primitive.GetArrayValue(Primitive.GetArrayValue(chestarray, posy), posx + (Primitive)2d)), (posx + (Primitive)2d) * (Primitive)50d + korrx, (posy * (Primitive)40d) - (Primitive)0d, (Primitive)400d);
						} else if (Primitive.ConvertToBoolean(Primitive.GetArrayValue(Primitive.GetArrayValue(ground, posy), posx + (Primitive)2d) == (Primitive)3d)) {
							Shapes.Animate(Primitive.GetArrayValue(crystalimg, Primitive.GetArrayValue(Primitive.GetArrayValue(chestarray, posy), posx + (Primitive)2d)), (posx + (Primitive)2d) * (Primitive)50d + korrx, (posy * (Primitive)40d) - (Primitive)0d, (Primitive)400d);
						} else {
							Shapes.Animate(Primitive.GetArrayValue(crystalimg, Primitive.GetArrayValue(Primitive.GetArrayValue(chestarray, posy), posx + (Primitive)2d)), (posx + (Primitive)2d) * (Primitive)50d + korrx, (posy * (Primitive)40d) - (Primitive)0d, (Primitive)400d);
						}
					}
					// Runs after any push, so it sees the updated level. A freed neighbour now
					// passes. A 2 that could not be pushed still fails, so the player stays put
					// and moves is unchanged.
					if (Primitive.ConvertToBoolean((Primitive.GetArrayValue(Primitive.GetArrayValue(level, posy), posx + (Primitive)1d) <= (Primitive)1d))) {
						moves += (Primitive)1d;
						newmove = (Primitive)0d;
						// movex 2 against a 50-pixel column and movey 1.6 against a 40-pixel row
						// are each 1/25 of a cell. So 25 such steps span one cell, the same count
						// the newmove gate waits for.
						movex = (Primitive)2d;
						movey = (Primitive)0d;
						posx += (Primitive)1d;
						gametime = Clock.ElapsedMilliseconds;
						GraphicsWindow.BrushColor = (Primitive)"#3975e5";
						GraphicsWindow.FontName = (Primitive)"COMIC SANS MS";
						GraphicsWindow.FontSize = (Primitive)25d;
						// Paints a 170 by 40 box at (70, 690) before the text, so the previous
						// count is covered rather than overdrawn.
						GraphicsWindow.FillRectangle((Primitive)70d, (Primitive)690d, (Primitive)170d, (Primitive)40d);
						GraphicsWindow.BrushColor = (Primitive)"white";
						GraphicsWindow.DrawText((Primitive)70d, (Primitive)690d, (Primitive)"moves " + moves);
					}
				} else if (Primitive.ConvertToBoolean(Primitive.op_And(bleftkey == @true, (Primitive.GetArrayValue(Primitive.GetArrayValue(level, posy), posx - (Primitive)1d) <= (Primitive)2d)))) {
					// Same push rule, looking at columns posx-1 and posx-2 in row posy.
					if (Primitive.ConvertToBoolean(Primitive.op_And(Primitive.op_And(Primitive.GetArrayValue(Primitive.GetArrayValue(level, posy), posx - (Primitive)1d) == (Primitive)2d, (Primitive.GetArrayValue(Primitive.GetArrayValue(ground, posy), posx - (Primitive)1d) <= (Primitive)1d)), Primitive.op_Or((Primitive.GetArrayValue(Primitive.GetArrayValue(level, posy), posx - (Primitive)2d) <= (Primitive)1d), Primitive.GetArrayValue(Primitive.GetArrayValue(ground, posy), posx - (Primitive)2d) == (Primitive)3d)))) {
						// As on the right, the id must be copied to posx-2 before posx-1 is
						// overwritten with 99.
						chestarray = Primitive.SetArrayValue(Primitive.SetArrayValue(Primitive.GetArrayValue(Primitive.GetArrayValue(chestarray, posy), posx - (Primitive)1d), Primitive.GetArrayValue(chestarray, posy), posx - (Primitive)2d), chestarray, posy);
						chestarray = Primitive.SetArrayValue(Primitive.SetArrayValue((Primitive)99d, Primitive.GetArrayValue(chestarray, posy), posx - (Primitive)1d), chestarray, posy);
						level = Primitive.SetArrayValue(Primitive.SetArrayValue(Primitive.GetArrayValue(Primitive.GetArrayValue(ground, posy), posx - (Primitive)1d), Primitive.GetArrayValue(level, posy), posx - (Primitive)1d), level, posy);
						level = Primitive.SetArrayValue(Primitive.SetArrayValue((Primitive)2d, Primitive.GetArrayValue(level, posy), posx - (Primitive)2d), level, posy);
						Sound.Stop((path + (Primitive)@"/sokocute01.wav"));
						Sound.Play((path + (Primitive)@"/sokocute01.wav"));
						// As on the right, when the item lands on ground 3 at posx-2, the clock
						// time, its id and gemzoom = 1 are stored.
						if (Primitive.ConvertToBoolean(Primitive.GetArrayValue(Primitive.GetArrayValue(ground, posy), posx - (Primitive)2d) == (Primitive)3d)) {
							watertime = Clock.ElapsedMilliseconds;
							gemwater = Primitive.GetArrayValue(Primitive.GetArrayValue(chestarray, posy), posx - (Primitive)2d);
							gemzoom = (Primitive)1d;
						}
						// Same crossing test between ground 1 and ground ≤0, recording the target
						// column posx-2.
						if (Primitive.ConvertToBoolean(Primitive.op_Or(Primitive.op_And(Primitive.GetArrayValue(Primitive.GetArrayValue(ground, posy), posx - (Primitive)2d) == (Primitive)1d, (Primitive.GetArrayValue(Primitive.GetArrayValue(ground, posy), posx - (Primitive)1d) <= (Primitive)0d)), Primitive.op_And((Primitive.GetArrayValue(Primitive.GetArrayValue(ground, posy), posx - (Primitive)2d) <= (Primitive)0d), Primitive.GetArrayValue(Primitive.GetArrayValue(ground, posy), posx - (Primitive)1d) == (Primitive)1d)))) {
							gemtime = Clock.ElapsedMilliseconds;
							gemchng = Primitive.GetArrayValue(Primitive.GetArrayValue(chestarray, posy), posx - (Primitive)2d);
							gemy = posy;
							gemx = posx - (Primitive)2d;
						}
						if (Primitive.ConvertToBoolean(Primitive.GetArrayValue(Primitive.GetArrayValue(ground, posy), posx - (Primitive)1d) == (Primitive)1d)) {
							// Target x = (posx-2)*50 + korrx. For example, posx 5 and korrx 10
							// give 160.
							Shapes.Animate(Primitive.GetArrayValue(crystalbnk, Primitive.GetArrayValue(Primitive.GetArrayValue(chestarray, posy), posx - (Primitive)2d)), (posx - (Primitive)2d) * (Primitive)50d + korrx, (posy * (Primitive)40d) - (Primitive)0d, (Primitive)400d);
						} else if (Primitive.ConvertToBoolean(Primitive.GetArrayValue(Primitive.GetArrayValue(ground, posy), posx - (Primitive)2d) == (Primitive)3d)) {
							Shapes.Animate(Primitive.GetArrayValue(crystalimg, Primitive.GetArrayValue(Primitive.GetArrayValue(chestarray, posy), posx - (Primitive)2d)), (posx - (Primitive)2d) * (Primitive)50d + korrx, (posy * (Primitive)40d) - (Primitive)0d, (Primitive)400d);
						} else {
							Shapes.Animate(Primitive.GetArrayValue(crystalimg, Primitive.GetArrayValue(Primitive.GetArrayValue(chestarray, posy), posx - (Primitive)2d)), (posx - (Primitive)2d) * (Primitive)50d + korrx, (posy * (Primitive)40d) - (Primitive)0d, (Primitive)400d);
						}
					}
					// As on the right, the player moves only if the neighbour now holds 1 or less.
					if (Primitive.ConvertToBoolean((Primitive.GetArrayValue(Primitive.GetArrayValue(level, posy), posx - (Primitive)1d) <= (Primitive)1d))) {
						moves += (Primitive)1d;
						newmove = (Primitive)0d;
						// Negative movex gives the same per-step size as the right branch, in the
						// opposite direction.
						movex = -(Primitive)2d;
						movey = (Primitive)0d;
						posx -= (Primitive)1d;
						gametime = Clock.ElapsedMilliseconds;
						GraphicsWindow.BrushColor = (Primitive)"#3975e5";
						GraphicsWindow.FontName = (Primitive)"COMIC SANS MS";
						GraphicsWindow.FontSize = (Primitive)25d;
						GraphicsWindow.FillRectangle((Primitive)70d, (Primitive)690d, (Primitive)170d, (Primitive)40d);
						GraphicsWindow.BrushColor = (Primitive)"white";
						GraphicsWindow.DrawText((Primitive)70d, (Primitive)690d, (Primitive)"moves " + moves);
					}
				} else if (Primitive.ConvertToBoolean(Primitive.op_And(bbackkey == @true, (Primitive.GetArrayValue(Primitive.GetArrayValue(level, posy + (Primitive)1d), posx) <= (Primitive)2d)))) {
					if (Primitive.ConvertToBoolean(Primitive.op_And(Primitive.op_And(Primitive.GetArrayValue(Primitive.GetArrayValue(level, posy + (Primitive)1d), posx) == (Primitive)2d, (Primitive.GetArrayValue(Primitive.GetArrayValue(ground, posy + (Primitive)1d), posx) <= (Primitive)1d)), Primitive.op_Or((Primitive.GetArrayValue(Primitive.GetArrayValue(level, posy + (Primitive)2d), posx) <= (Primitive)1d), Primitive.GetArrayValue(Primitive.GetArrayValue(ground, posy + (Primitive)2d), posx) == (Primitive)3d)))) {
						// Source and target lie in different rows. The id is read from row posy+1
						// and written into row posy+2, which is stored back under posy+2. Row
						// posy+1 is rebuilt separately on the next line.
						chestarray = Primitive.SetArrayValue(Primitive.SetArrayValue(Primitive.GetArrayValue(Primitive.GetArrayValue(chestarray, posy + (Primitive)1d), posx), Primitive.GetArrayValue(chestarray, posy + (Primitive)2d), posx), chestarray, posy + (Primitive)2d);
						chestarray = Primitive.SetArrayValue(Primitive.SetArrayValue((Primitive)99d, Primitive.GetArrayValue(chestarray, posy + (Primitive)1d), posx), chestarray, posy + (Primitive)1d);
						// Both level updates rebuild a whole row and store it under its own row
						// index, posy+1 and then posy+2.
						level = Primitive.SetArrayValue(Primitive.SetArrayValue(Primitive.GetArrayValue(Primitive.GetArrayValue(ground, posy + (Primitive)1d), posx), Primitive.GetArrayValue(level, posy + (Primitive)1d), posx), level, posy + (Primitive)1d);
						level = Primitive.SetArrayValue(Primitive.SetArrayValue((Primitive)2d, Primitive.GetArrayValue(level, posy + (Primitive)2d), posx), level, posy + (Primitive)2d);
						Sound.Stop((path + (Primitive)@"/sokocute01.wav"));
						Sound.Play((path + (Primitive)@"/sokocute01.wav"));
						// Stores the clock time, the item's id and gemzoom = 1 when the item lands
						// on ground 3 in row posy+2.
						if (Primitive.ConvertToBoolean(Primitive.GetArrayValue(Primitive.GetArrayValue(ground, posy + (Primitive)2d), posx) == (Primitive)3d)) {
							watertime = Clock.ElapsedMilliseconds;
							gemwater = Primitive.GetArrayValue(Primitive.GetArrayValue(chestarray, posy + (Primitive)2d), posx);
							gemzoom = (Primitive)1d;
						}
						// Same crossing test as the other branches, with gemy set to the new row
						// and gemx unchanged.
						if (Primitive.ConvertToBoolean(Primitive.op_Or(Primitive.op_And(Primitive.GetArrayValue(Primitive.GetArrayValue(ground, posy + (Primitive)2d), posx) == (Primitive)1d, (Primitive.GetArrayValue(Primitive.GetArrayValue(ground, posy + (Primitive)1d), posx) <= (Primitive)0d)), Primitive.op_And((Primitive.GetArrayValue(Primitive.GetArrayValue(ground, posy + (Primitive)2d), posx) <= (Primitive)0d), Primitive.GetArrayValue(Primitive.GetArrayValue(ground, posy + (Primitive)1d), posx) == (Primitive)1d)))) {
							gemtime = Clock.ElapsedMilliseconds;
							gemchng = Primitive.GetArrayValue(Primitive.GetArrayValue(chestarray, posy + (Primitive)2d), posx);
							gemy = posy + (Primitive)2d;
							gemx = posx;
						}
						if (Primitive.ConvertToBoolean(Primitive.GetArrayValue(Primitive.GetArrayValue(ground, posy + (Primitive)1d), posx) == (Primitive)1d)) {
							// Column stays posx*50 + korrx and y = (posy+2)*40. For example, posy
							// 4 gives y = 240.
							Shapes.Animate(Primitive.GetArrayValue(crystalbnk, Primitive.GetArrayValue(Primitive.GetArrayValue(chestarray, posy + (Primitive)2d), posx)), posx * (Primitive)50d + korrx, ((posy + (Primitive)2d) * (Primitive)40d) - (Primitive)0d, (Primitive)400d);
						} else if (Primitive.ConvertToBoolean(Primitive.GetArrayValue(Primitive.GetArrayValue(ground, posy + (Primitive)2d), posx) == (Primitive)3d)) {
							Shapes.Animate(Primitive.GetArrayValue(crystalimg, Primitive.GetArrayValue(Primitive.GetArrayValue(chestarray, posy + (Primitive)2d), posx)), posx * (Primitive)50d + korrx, ((posy + (Primitive)2d) * (Primitive)40d) - (Primitive)0d, (Primitive)400d);
						} else {
							Shapes.Animate(Primitive.GetArrayValue(crystalimg, Primitive.GetArrayValue(Primitive.GetArrayValue(chestarray, posy + (Primitive)2d), posx)), posx * (Primitive)50d + korrx, ((posy + (Primitive)2d) * (Primitive)40d) - (Primitive)0d, (Primitive)400d);
						}
					}
					// The player moves only when row posy+1 now holds 1 or less.
					if (Primitive.ConvertToBoolean((Primitive.GetArrayValue(Primitive.GetArrayValue(level, posy + (Primitive)1d), posx) <= (Primitive)1d))) {
						moves += (Primitive)1d;
						newmove = (Primitive)0d;
						movex = (Primitive)0d;
						// 1.6 per unit matches the 40-pixel row height as 2 matches the 50-pixel
						// column width.
						movey = (Primitive)1.6;
						posy += (Primitive)1d;
						gametime = Clock.ElapsedMilliseconds;
						GraphicsWindow.BrushColor = (Primitive)"#3975e5";
						GraphicsWindow.FontName = (Primitive)"COMIC SANS MS";
						GraphicsWindow.FontSize = (Primitive)25d;
						GraphicsWindow.FillRectangle((Primitive)70d, (Primitive)690d, (Primitive)170d, (Primitive)40d);
						GraphicsWindow.BrushColor = (Primitive)"white";
						GraphicsWindow.DrawText((Primitive)70d, (Primitive)690d, (Primitive)"moves " + moves);
					}
				} else if (Primitive.ConvertToBoolean(Primitive.op_And(bforwardkey == @true, (Primitive.GetArrayValue(Primitive.GetArrayValue(level, posy - (Primitive)1d), posx) <= (Primitive)2d)))) {
					// Same push rule, looking at rows posy-1 and posy-2 in column posx.
					if (Primitive.ConvertToBoolean(Primitive.op_And(Primitive.op_And(Primitive.GetArrayValue(Primitive.GetArrayValue(level, posy - (Primitive)1d), posx) == (Primitive)2d, (Primitive.GetArrayValue(Primitive.GetArrayValue(ground, posy - (Primitive)1d), posx) <= (Primitive)1d)), Primitive.op_Or((Primitive.GetArrayValue(Primitive.GetArrayValue(level, posy - (Primitive)2d), posx) <= (Primitive)1d), Primitive.GetArrayValue(Primitive.GetArrayValue(ground, posy - (Primitive)2d), posx) == (Primitive)3d)))) {
						// Copies the id into row posy-2 before row posy-1 gets 99 on the next
						// line.
						chestarray = Primitive.SetArrayValue(Primitive.SetArrayValue(Primitive.GetArrayValue(Primitive.GetArrayValue(chestarray, posy - (Primitive)1d), posx), Primitive.GetArrayValue(chestarray, posy - (Primitive)2d), posx), chestarray, posy - (Primitive)2d);
						chestarray = Primitive.SetArrayValue(Primitive.SetArrayValue((Primitive)99d, Primitive.GetArrayValue(chestarray, posy - (Primitive)1d), posx), chestarray, posy - (Primitive)1d);
						level = Primitive.SetArrayValue(Primitive.SetArrayValue(Primitive.GetArrayValue(Primitive.GetArrayValue(ground, posy - (Primitive)1d), posx), Primitive.GetArrayValue(level, posy - (Primitive)1d), posx), level, posy - (Primitive)1d);
						level = Primitive.SetArrayValue(Primitive.SetArrayValue((Primitive)2d, Primitive.GetArrayValue(level, posy - (Primitive)2d), posx), level, posy - (Primitive)2d);
						Sound.Stop((path + (Primitive)@"/sokocute01.wav"));
						Sound.Play((path + (Primitive)@"/sokocute01.wav"));
						// Stores the clock time, the item's id and gemzoom = 1 when the item lands
						// on ground 3 in row posy-2.
						if (Primitive.ConvertToBoolean(Primitive.GetArrayValue(Primitive.GetArrayValue(ground, posy - (Primitive)2d), posx) == (Primitive)3d)) {
							watertime = Clock.ElapsedMilliseconds;
							gemwater = Primitive.GetArrayValue(Primitive.GetArrayValue(chestarray, posy - (Primitive)2d), posx);
							gemzoom = (Primitive)1d;
						}
						// Crossing test between ground 1 and ground ≤0, recording row posy-2 as
						// gemy.
						if (Primitive.ConvertToBoolean(Primitive.op_Or(Primitive.op_And(Primitive.GetArrayValue(Primitive.GetArrayValue(ground, posy - (Primitive)2d), posx) == (Primitive)1d, (Primitive.GetArrayValue(Primitive.GetArrayValue(ground, posy - (Primitive)1d), posx) <= (Primitive)0d)), Primitive.op_And((Primitive.GetArrayValue(Primitive.GetArrayValue(ground, posy - (Primitive)2d), posx) <= (Primitive)0d), Primitive.GetArrayValue(Primitive.GetArrayValue(ground, posy - (Primitive)1d), posx) == (Primitive)1d)))) {
							gemtime = Clock.ElapsedMilliseconds;
							gemchng = Primitive.GetArrayValue(Primitive.GetArrayValue(chestarray, posy - (Primitive)2d), posx);
							gemy = posy - (Primitive)2d;
							gemx = posx;
						}
						if (Primitive.ConvertToBoolean(Primitive.GetArrayValue(Primitive.GetArrayValue(ground, posy - (Primitive)1d), posx) == (Primitive)1d)) {
							// Target y = (posy-2)*40. For example, posy 6 gives y = 160, and the
							// column stays posx*50 + korrx.
							Shapes.Animate(Primitive.GetArrayValue(crystalbnk, Primitive.GetArrayValue(Primitive.GetArrayValue(chestarray, posy - (Primitive)2d), posx)), posx * (Primitive)50d + korrx, ((posy - (Primitive)2d) * (Primitive)40d) - (Primitive)0d, (Primitive)400d);
						} else if (Primitive.ConvertToBoolean(Primitive.GetArrayValue(Primitive.GetArrayValue(ground, posy - (Primitive)2d), posx) == (Primitive)3d)) {
							Shapes.Animate(Primitive.GetArrayValue(crystalimg, Primitive.GetArrayValue(Primitive.GetArrayValue(chestarray, posy - (Primitive)2d), posx)), posx * (Primitive)50d + korrx, ((posy - (Primitive)2d) * (Primitive)40d) + (Primitive)0d, (Primitive)400d);
						} else {
							Shapes.Animate(Primitive.GetArrayValue(crystalimg, Primitive.GetArrayValue(Primitive.GetArrayValue(chestarray, posy - (Primitive)2d), posx)), posx * (Primitive)50d + korrx, ((posy - (Primitive)2d) * (Primitive)40d) - (Primitive)0d, (Primitive)400d);
						}
					}
					// As in the other branches, the player moves only when the neighbour now holds
					// 1 or less.
					if (Primitive.ConvertToBoolean((Primitive.GetArrayValue(Primitive.GetArrayValue(level, posy - (Primitive)1d), posx) <= (Primitive)1d))) {
						moves += (Primitive)1d;
						newmove = (Primitive)0d;
						movex = (Primitive)0d;
						// Negative movey moves the player towards smaller row numbers at the same
						// per-step size.
						movey = -(Primitive)1.6;
						posy -= (Primitive)1d;
						gametime = Clock.ElapsedMilliseconds;
						GraphicsWindow.BrushColor = (Primitive)"#3975e5";
						GraphicsWindow.FontName = (Primitive)"COMIC SANS MS";
						GraphicsWindow.FontSize = (Primitive)25d;
						GraphicsWindow.FillRectangle((Primitive)70d, (Primitive)690d, (Primitive)170d, (Primitive)40d);
						GraphicsWindow.BrushColor = (Primitive)"white";
						// Redraws the count in white over the freshly painted box, as the other
						// three branches do.
						GraphicsWindow.DrawText((Primitive)70d, (Primitive)690d, (Primitive)"moves " + moves);
					}
				}
			}
		}
	}
