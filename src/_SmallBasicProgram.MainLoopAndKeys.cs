internal sealed partial class _SmallBasicProgram
{	
	internal static void main()
	{
		// Subscribes both key handlers right after showing the window; they run as callbacks and
		// only set flags and status values that the loop below reads on its next pass.
		Microsoft.SmallBasic.Library.GraphicsWindow.Show();
		Microsoft.SmallBasic.Library.GraphicsWindow.KeyDown += new Microsoft.SmallBasic.Library.SmallBasicCallback(keydown);
		Microsoft.SmallBasic.Library.GraphicsWindow.KeyUp += new Microsoft.SmallBasic.Library.SmallBasicCallback(keyup);
		
		// All four timestamps start at the same moment, so the first clock redraw, the first blink
		// step and the game timer are all measured from here.
		endtime = Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds;
		starttime = Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds;
		blinktime = Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds;
		gamestarttime = Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds;

		gemfall = @false;
		// Starting at 1 rather than 0 keeps the blink sequence from firing before freecells has
		// ever been counted.
		freecells = 1;
		blink = 0;
		fps = 0;
		looptime = 0;
		play = @true;
		pause = 0;
		rot = 0;
		while (play == @true)
		{
			// fps counts loop passes; the clock block below shows the count and sets it back to 0
			// about once a second.
			fps=fps+1;
			input();
			if (status == "game")
			{
				// The delay is a busy count, not a sleep. For example loopmssec = 3 gives
				// 1000/60*3 = 50 empty iterations, so the real pause depends on machine speed.
				loopdelay = (Microsoft.SmallBasic.Library.Primitive)1000/60*loopmssec;
				for (num = 0; num < loopdelay; num = num + 1)
				{
				}
				// 99 marks that no gem is in the water. After 550 ms the gem sinks 35 px over 650
				// ms, and gemfall keeps this animation from starting again on later frames.
				if (gemfall == @false && gemwater != 99 && (Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds - watertime > 550))
				{
					Microsoft.SmallBasic.Library.Shapes.Animate(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(crystalimg, gemwater), Microsoft.SmallBasic.Library.Shapes.GetLeft(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(crystalimg, gemwater)), Microsoft.SmallBasic.Library.Shapes.GetTop(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(crystalimg, gemwater))+35, 650);
					gemfall = @true;
				}
				// Between 550 and 1400 ms the gem shrinks a little more each frame, because
				// gemmove grows by 0.001 per frame. Stopping before playing restarts the sound
				// every frame.
				if (gemfall == @true && gemwater != 99 && (Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds - watertime > 550) && (Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds - watertime < 1400))
				{
					gemzoom = gemzoom-gemmove;
					gemmove = gemmove+0.001;
					Microsoft.SmallBasic.Library.Sound.Stop(path+"/sokocute02.wav");
					Microsoft.SmallBasic.Library.Sound.Play(path+"/sokocute02.wav");
					Microsoft.SmallBasic.Library.Shapes.Zoom(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(crystalimg, gemwater), gemzoom, gemzoom);
				}
				// After 1400 ms both shapes for that gem are parked at (1000,1000) and the markers
				// are reset, so a new gem can enter the water.
				if (gemwater != 99 && (Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds - watertime > 1400))
				{
					Microsoft.SmallBasic.Library.Shapes.Move(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(crystalimg, gemwater), 1000, 1000);
					Microsoft.SmallBasic.Library.Shapes.Move(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(crystalbnk, gemwater), 1000, 1000);
					gemwater = 99;
					gemmove = 0;
					gemfall = @false;
				}
				// A pending gem swap is applied 400 ms after gemtime. When the ground value under
				// gemx/gemy is 1, the alternate image takes the crystal's place; otherwise the
				// crystal takes back the alternate's position. The shape not in use is parked at
				// gemchng*52, y = -100.
				if (gemchng != 99 && (Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds - gemtime > 400))
				{
					if (Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(ground, gemy), gemx) == 1)
					{
						Microsoft.SmallBasic.Library.Shapes.Move(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(crystalbnk, gemchng), Microsoft.SmallBasic.Library.Shapes.GetLeft(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(crystalimg, gemchng)), Microsoft.SmallBasic.Library.Shapes.GetTop(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(crystalimg, gemchng)));
						Microsoft.SmallBasic.Library.Shapes.Move(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(crystalimg, gemchng), gemchng*52, -100);
						// freecells is recomputed only here, by scanning the 16×20 level grid for
						// cells equal to 1. A result of 0 plays the sound and starts the blink
						// sequence below.
						freecells = 0;
						for (y = 0; y <= 15; y = y + 1)
						{
							for (x = 0; x <= 19; x = x + 1)
							{
								if (Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(level, y), x) == 1)
								{
									freecells = freecells+1;
								}
							}
						}
						if (freecells == 0)
						{
							Microsoft.SmallBasic.Library.Sound.Stop(path+"/sokocute03.wav");
							Microsoft.SmallBasic.Library.Sound.Play(path+"/sokocute03.wav");
						}
					}
					else
					{
						Microsoft.SmallBasic.Library.Shapes.Move(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(crystalimg, gemchng), Microsoft.SmallBasic.Library.Shapes.GetLeft(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(crystalbnk, gemchng)), Microsoft.SmallBasic.Library.Shapes.GetTop(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(crystalbnk, gemchng)));
						Microsoft.SmallBasic.Library.Shapes.Move(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(crystalbnk, gemchng), gemchng*52, -100);
					}
					gemchng = 99;
				}
				// Each frame while newmove is below 25 advances both player shapes by movex/movey.
				// From newmove = 0 that is 25 steps, so movex = 2 moves them 50 px.
				if (newmove < 25)
				{
					newmove = newmove + 1;
					xplayer = xplayer + movex;
					yplayer = yplayer + movey;
					Microsoft.SmallBasic.Library.Shapes.Move(player1, xplayer, yplayer);
					Microsoft.SmallBasic.Library.Shapes.Move(player2, xplayer, yplayer);
				}
				// Every 350 ms each crystal swaps position with its alternate image. Ten swaps is
				// an even number, so every pair ends where it began.
				if (freecells == 0 && (Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds - blinktime > 350))
				{
					for (i = 0; i <= cryst-1; i = i + 1)
					{
						x1 = Microsoft.SmallBasic.Library.Shapes.GetLeft(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(crystalimg, i));
						y1 = Microsoft.SmallBasic.Library.Shapes.GetTop(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(crystalimg, i));
						x2 = Microsoft.SmallBasic.Library.Shapes.GetLeft(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(crystalbnk, i));
						y2 = Microsoft.SmallBasic.Library.Shapes.GetTop(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(crystalbnk, i));
						Microsoft.SmallBasic.Library.Shapes.Move(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(crystalimg, i), x2, y2);
						Microsoft.SmallBasic.Library.Shapes.Move(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(crystalbnk, i), x1, y1);
					}
					blink = blink+1;
					blinktime = Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds;
				}
				// After the tenth blink the level is cleared and stage advances. Stages 0 to 9 go
				// through "reset" to load the next one; reaching 10 returns to the title and sets
				// stage back to 0.
				if (blink == 10)
				{
					levelexplosion();
					stage = stage+1;
					if (stage != 10)
					{
						status = "reset";
						resettime = Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds;
						// Repaints the moves/level panel and the time panel in the background
						// colour so that old text is erased.
						Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = "#3975e5";
						Microsoft.SmallBasic.Library.GraphicsWindow.FillRectangle(70, 690, 170, 80);
						Microsoft.SmallBasic.Library.GraphicsWindow.FillRectangle(800, 690, 224, 85);
					}
					if (stage == 10)
					{
						levelexplosion();
						stage = 0;
						Microsoft.SmallBasic.Library.Shapes.Animate(titleshape, 140, 170, 2500);
						Microsoft.SmallBasic.Library.Shapes.Animate(txtstart, 305, 420, 3000);
						Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = "#3975e5";
						Microsoft.SmallBasic.Library.GraphicsWindow.FillRectangle(70, 690, 170, 80);
						Microsoft.SmallBasic.Library.GraphicsWindow.FillRectangle(800, 690, 224, 85);
						status = "start";
						resetstars();
						resettime = Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds;
					}
				}
				// The status check matters because the block above may have just switched status
				// away from "game" on this same pass.
				if ((Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds - endtime > 1000) && status == "game")
				{
					gametime = Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds-starttime;
					Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = "#3975e5";
					Microsoft.SmallBasic.Library.GraphicsWindow.FontName = "COMIC SANS MS";
					Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = 25;
					Microsoft.SmallBasic.Library.GraphicsWindow.FillRectangle(800, 690, 224, 85);
					Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = "white";
					// Example: gametime 3725000 gives 3725 s, tsec 5, 62 min, tmin 2 and thour 1,
					// shown as " time 1:02:05". Hours are not zero-padded.
					tsecgesamt = Microsoft.SmallBasic.Library.Math.Round(gametime/1000);
					tsec = Microsoft.SmallBasic.Library.Math.Remainder(tsecgesamt, 60);
					tmingesamt = Microsoft.SmallBasic.Library.Math.Floor(tsecgesamt/60);
					tmin = Microsoft.SmallBasic.Library.Math.Remainder(tmingesamt, 60);
					thour = Microsoft.SmallBasic.Library.Math.Floor(tmingesamt/60);
					if (tsec < 10)
					{
						strsec = Microsoft.SmallBasic.Library.Text.Append(":0", tsec);
					}
					else
					{
						strsec = Microsoft.SmallBasic.Library.Text.Append(":", tsec);
					}
					if (tmin < 10)
					{
						strmin = Microsoft.SmallBasic.Library.Text.Append("0", tmin);
					}
					else
					{
						strmin = Microsoft.SmallBasic.Library.Text.Append("", tmin);
					}
					Microsoft.SmallBasic.Library.GraphicsWindow.DrawText(800, 690, " time " + thour + ":" + Microsoft.SmallBasic.Library.Text.Append(strmin, strsec));
					Microsoft.SmallBasic.Library.GraphicsWindow.DrawText(800, 725, " fps " + fps);
					Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = 10;
					endtime = Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds;
					fps = 0;
				}
			}
			// 2500 ms after a reset request the level is released and reloaded. freecells and
			// blink are restored first so the new level does not blink at once.
			if (status == "reset" && (Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds - resettime > 2500))
			{
				Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = "#3975e5";
				Microsoft.SmallBasic.Library.GraphicsWindow.FillRectangle(70, 690, 170, 80);
				Microsoft.SmallBasic.Library.GraphicsWindow.FillRectangle(800, 690, 224, 80);
				freecells = 1;
				blink = 0;
				levelrelease();
				levelload();
				wait1 = Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds;
				// This busy wait holds the loop for 3 s, so none of the game-state code above runs
				// during it.
				while (Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds - wait1 < 3000)
				{
				}
				// The timer restarts only after the wait, so the displayed time excludes those 3
				// s.
				starttime = Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds;
				status = "game";
				Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = "#3975e5";
				Microsoft.SmallBasic.Library.GraphicsWindow.FontName = "COMIC SANS MS";
				Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = 25;
				Microsoft.SmallBasic.Library.GraphicsWindow.FillRectangle(70, 690, 170, 80);
				Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = "white";
				Microsoft.SmallBasic.Library.GraphicsWindow.DrawText(70, 690, "moves "+moves);
				// stage is zero-based, so it is shown plus one.
				Microsoft.SmallBasic.Library.GraphicsWindow.DrawText(70, 725, " level "+(stage+1));
			}
			if (status == "start")
			{
				movestars();
			}
		}
	}
	internal static void keydown()
	{
		// Clears the direction and escape flags, then sets at most one flag, because the checks
		// form an else-if chain. breturnkey is not cleared here; it is cleared only in keyup.
		bleftkey = @false;
		brightkey = @false;
		bforwardkey = @false;
		bbackkey = @false;
		bescapekey = @false;
		if (Microsoft.SmallBasic.Library.GraphicsWindow.LastKey == leftkey)
		{
			bleftkey = @true;
		}
		else if (Microsoft.SmallBasic.Library.GraphicsWindow.LastKey == rightkey)
		{
			brightkey = @true;
		}
		else if (Microsoft.SmallBasic.Library.GraphicsWindow.LastKey == forwardkey)
		{
			bforwardkey = @true;
		}
		else if (Microsoft.SmallBasic.Library.GraphicsWindow.LastKey == backkey)
		{
			bbackkey = @true;
		}
		else if (Microsoft.SmallBasic.Library.GraphicsWindow.LastKey == returnkey)
		{
			breturnkey = @true;
		}
		else if (Microsoft.SmallBasic.Library.GraphicsWindow.LastKey == escapekey)
		{
			bescapekey = @true;
		}
	}
	internal static void keyup()
	{
		// Releasing any key clears all movement flags and breturnkey. bescapekey stays as keydown
		// left it.
		bleftkey = @false;
		brightkey = @false;
		bforwardkey = @false;
		bbackkey = @false;
		breturnkey = @false;
		if (Microsoft.SmallBasic.Library.GraphicsWindow.LastKey == pausekey)
		{
			levelexplosion();
		}
		// The "start" check must come before the "game" check: the game branch sets status to
		// "start", and if the order were reversed the same keypress would then end the program.
		if (Microsoft.SmallBasic.Library.GraphicsWindow.LastKey == escapekey && status == "start")
		{
			Microsoft.SmallBasic.Library.Program.End();
		}
		// Escape during play runs the same return-to-title steps as finishing the final stage in
		// main.
		if (Microsoft.SmallBasic.Library.GraphicsWindow.LastKey == escapekey && status == "game")
		{
			levelexplosion();
			stage = 0;
			Microsoft.SmallBasic.Library.Shapes.Animate(titleshape, 140, 170, 2500);
			Microsoft.SmallBasic.Library.Shapes.Animate(txtstart, 305, 420, 3000);
			Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = "#3975e5";
			Microsoft.SmallBasic.Library.GraphicsWindow.FillRectangle(70, 690, 170, 80);
			Microsoft.SmallBasic.Library.GraphicsWindow.FillRectangle(800, 690, 224, 85);
			status = "start";
			resetstars();
			resettime = Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds;
		}
		// The reset, plus and minus keys are handled identically here, and none of them checks
		// status or changes stage. Each clears the level and lets main reload it after 2500 ms.
		if (Microsoft.SmallBasic.Library.GraphicsWindow.LastKey == resetkey)
		{
			levelexplosion();
			status = "reset";
			resettime = Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds;
		}
		if (Microsoft.SmallBasic.Library.GraphicsWindow.LastKey == pluskey)
		{
			levelexplosion();
			status = "reset";
			resettime = Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds;
		}
		if (Microsoft.SmallBasic.Library.GraphicsWindow.LastKey == minuskey)
		{
			levelexplosion();
			status = "reset";
			resettime = Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds;
		}
		// Return on the title screen moves the title and start text off screen and asks main for a
		// reset, which loads the level 2500 ms later.
		if (Microsoft.SmallBasic.Library.GraphicsWindow.LastKey == returnkey && status == "start")
		{
			Microsoft.SmallBasic.Library.Shapes.Animate(titleshape, 140, -350, 2000);
			Microsoft.SmallBasic.Library.Shapes.Animate(txtstart, 305, 1220, 1600);
			status = "reset";
			resettime = Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds;
		}
	}
}
