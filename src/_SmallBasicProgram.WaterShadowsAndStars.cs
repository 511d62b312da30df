internal sealed partial class _SmallBasicProgram
{
	/// <summary>
	/// Lays shadow pieces around every ground cell whose value is 3 by checking that cell's
	/// four-way and diagonal neighbours. Each piece is a new image whose shape name is stored in
	/// shadow under the running counter shade. The piece starts at a random point on a wide ellipse
	/// and glides to its cell. A single cell can add up to seven pieces: west, east, north and four
	/// corners.
	/// </summary>
	internal static void loadshadowwater()
	{
		// Restarting the counter at 0 makes this call's pieces fill shadow from index 0 upward;
		// after the scan, shade holds how many pieces were added.
		shade = 0f;
		// Vertical offset added to every target y; cell row 2, column 3 animates to (150 + korrx,
		// 102).
		ky = 22f;
		// Rows 0 to 15 inclusive, and columns 0 to 19 below, give a 16 by 20 grid read as
		// ground[y][x], row first.
		for (y = 0f; y <= 15f; y += 1f)
		{
			for (x = 0f; x <= 19f; x += 1f)
			{
				// Only cells holding 3 get pieces; every neighbour test below then asks whether
				// the adjacent cell is also 3.
				if (Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(ground, y), x) == 3f)
				{
					// One random angle per cell is shared by all of that cell's pieces, so they
					// fly in from the same start point. 0.0174 turns degrees into radians; angle
					// 90 gives xv of about 6 and yv of about 600, a start near (518, 950).
					angle = Microsoft.SmallBasic.Library.Math.GetRandomNumber(360f);
					xv = Microsoft.SmallBasic.Library.Math.Cos(angle * 0.0174f) * 1200f;
					yv = Microsoft.SmallBasic.Library.Math.Sin(angle * 0.0174f) * 600f;
					// West edge: the left neighbour is not 3, is at least 0, and is not a single
					// space. At column 0 this reads index -1 of the row.
					if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(ground, y), x - 1f) != 3f, Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(ground, y), x - 1f) >= 0f), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(ground, y), x - 1f) != " ")))
					{
						// SetArrayValue returns the updated array, so the result must be assigned
						// back to shadow or the new shape name is lost.
						shadow = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Shapes.AddImage(path + "/SW.png"), shadow, shade);
						// Move places the piece at its off-grid start first, so that Animate below
						// slides it from there to the cell over animtime * 1.2.
						Microsoft.SmallBasic.Library.Shapes.Move(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(shadow, shade), xv + 512f, yv + 350f);
						Microsoft.SmallBasic.Library.Shapes.Animate(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(shadow, shade), x * 50f + korrx, y * 40f + ky, animtime * 1.2f);
						// Advancing after each piece gives the next piece its own index instead of
						// overwriting this one's shape name.
						shade += 1f;
					}
					// East edge: the right neighbour is not 3, is at least 0, and is not a single
					// space.
					if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(ground, y), x + 1f) != 3f, Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(ground, y), x + 1f) >= 0f), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(ground, y), x + 1f) != " ")))
					{
						shadow = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Shapes.AddImage(path + "/SE.png"), shadow, shade);
						Microsoft.SmallBasic.Library.Shapes.Move(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(shadow, shade), xv + 512f, yv + 350f);
						Microsoft.SmallBasic.Library.Shapes.Animate(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(shadow, shade), x * 50f + korrx, y * 40f + ky, animtime * 1.2f);
						shade += 1f;
					}
					// North edge: the cell in the row above is not 3, is at least 0, and is not a
					// single space. At row 0 this reads row -1.
					if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(ground, y - 1f), x) != 3f, Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(ground, y - 1f), x) >= 0f), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(ground, y - 1f), x) != " ")))
					{
						shadow = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Shapes.AddImage(path + "/SN.png"), shadow, shade);
						Microsoft.SmallBasic.Library.Shapes.Move(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(shadow, shade), xv + 512f, yv + 350f);
						Microsoft.SmallBasic.Library.Shapes.Animate(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(shadow, shade), x * 50f + korrx, y * 40f + ky, animtime * 1.2f);
						shade += 1f;
					}
					// North-west inner corner: the left and upper neighbours are both 3, but the
					// diagonal up-left cell is not 3 and is at least 0.
					if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(ground, y), x - 1f) == 3f, Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(ground, y - 1f), x) == 3f), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(ground, y - 1f), x - 1f) != 3f), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(ground, y - 1f), x - 1f) >= 0f)))
					{
						shadow = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Shapes.AddImage(path + "/SNW.png"), shadow, shade);
						Microsoft.SmallBasic.Library.Shapes.Move(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(shadow, shade), xv + 512f, yv + 350f);
						Microsoft.SmallBasic.Library.Shapes.Animate(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(shadow, shade), x * 50f + korrx, y * 40f + ky, animtime * 1.2f);
						shade += 1f;
					}
					// North-east inner corner: the right and upper neighbours are 3, but the
					// up-right diagonal is not 3 and is at least 0.
					if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(ground, y), x + 1f) == 3f, Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(ground, y - 1f), x) == 3f), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(ground, y - 1f), x + 1f) != 3f), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(ground, y - 1f), x + 1f) >= 0f)))
					{
						shadow = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Shapes.AddImage(path + "/SNE.png"), shadow, shade);
						Microsoft.SmallBasic.Library.Shapes.Move(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(shadow, shade), xv + 512f, yv + 350f);
						Microsoft.SmallBasic.Library.Shapes.Animate(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(shadow, shade), x * 50f + korrx, y * 40f + ky, animtime * 1.2f);
						shade += 1f;
					}
					// South-west inner corner: the left and lower neighbours are 3, but the
					// down-left diagonal is not 3 and is at least 0.
					if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(ground, y), x - 1f) == 3f, Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(ground, y + 1f), x) == 3f), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(ground, y + 1f), x - 1f) != 3f), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(ground, y + 1f), x - 1f) >= 0f)))
					{
						shadow = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Shapes.AddImage(path + "/SSW.png"), shadow, shade);
						Microsoft.SmallBasic.Library.Shapes.Move(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(shadow, shade), xv + 512f, yv + 350f);
						Microsoft.SmallBasic.Library.Shapes.Animate(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(shadow, shade), x * 50f + korrx, y * 40f + ky, animtime * 1.2f);
						shade += 1f;
					}
					// South-east inner corner: the right and lower neighbours are 3, but the
					// down-right diagonal is not 3 and is at least 0.
					if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(ground, y), x + 1f) == 3f, Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(ground, y + 1f), x) == 3f), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(ground, y + 1f), x + 1f) != 3f), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(ground, y + 1f), x + 1f) >= 0f)))
					{
						shadow = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Shapes.AddImage(path + "/SSE.png"), shadow, shade);
						Microsoft.SmallBasic.Library.Shapes.Move(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(shadow, shade), xv + 512f, yv + 350f);
						Microsoft.SmallBasic.Library.Shapes.Animate(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(shadow, shade), x * 50f + korrx, y * 40f + ky, animtime * 1.2f);
						shade += 1f;
					}
				}
			}
		}
	}

	/// <summary>
	/// Creates the star and heart images once and keeps their shape names in star and heart.
	/// resetstars and movestars move these shapes by those names, so this must run first.
	/// </summary>
	internal static void initstars()
	{
		// Inclusive bounds give 13 stars and 13 hearts, indices 0 to 12, matching the loops in
		// resetstars and movestars.
		for (i = 0f; i <= 12f; i += 1f)
		{
			star = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Shapes.AddImage(path + "/sokocutels.png"), star, i);
			heart = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Shapes.AddImage(path + "/sokocutelh.png"), heart, i);
		}
	}

	/// <summary>
	/// Gives every star and heart a random direction at speed 0.5, parks it at (1000, 1000), and
	/// gives it a random age. Because movestars respawns a particle only once its age passes 100,
	/// the random ages stagger the first respawns instead of releasing all 26 together.
	/// </summary>
	internal static void resetstars()
	{
		for (i = 0f; i <= 12f; i += 1f)
		{
			angle = Microsoft.SmallBasic.Library.Math.GetRandomNumber(360f);
			// Multiplying by 0.5 makes the initial speed half of the speed 1 that movestars
			// assigns on respawn.
			starxv = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Math.Cos(angle * 0.0174) * 0.5f, starxv, i);
			staryv = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Math.Sin(angle * 0.0174) * 0.5f, staryv, i);
			// Position is set to (1000, 1000). movestars keeps applying velocity and the downward
			// pull there until the particle's first respawn.
			starx = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(1000f, starx, i);
			stary = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(1000f, stary, i);
			// Age 40, for example, rises 0.2 per movestars call and first exceeds 100 after
			// roughly 300 calls.
			startime = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Math.GetRandomNumber(100f), startime, i);
			Microsoft.SmallBasic.Library.Shapes.Move(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(star, i), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(starx, i), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(stary, i));
		}
		// Same setup for the hearts, with separate random angles and ages, so hearts and stars do
		// not move in step.
		for (i = 0f; i <= 12f; i += 1f)
		{
			angle = Microsoft.SmallBasic.Library.Math.GetRandomNumber(360f);
			heartxv = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Math.Cos(angle * 0.0174) * 0.5f, heartxv, i);
			heartyv = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Math.Sin(angle * 0.0174) * 0.5f, heartyv, i);
			heartx = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(1000f, heartx, i);
			hearty = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(1000f, hearty, i);
			hearttime = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Math.GetRandomNumber(100f), hearttime, i);
			Microsoft.SmallBasic.Library.Shapes.Move(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(heart, i), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(heartx, i), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(hearty, i));
		}
	}

	/// <summary>
	/// Advances every star and heart by one step. It respawns expired particles, ages them, applies
	/// a constant downward pull, and moves them. It then spins and scales each shape from its age.
	/// It relies on the arrays filled by initstars and resetstars, and each call moves everything
	/// by exactly one step.
	/// </summary>
	internal static void movestars()
	{
		for (i = 0f; i <= 12f; i += 1f)
		{
			// Age above 100 ends a particle's life. It restarts at (520, 150) with a new random
			// direction at speed 1 and age 0.
			if (Microsoft.SmallBasic.Library.Primitive.GetArrayValue(startime, i) > 100f)
			{
				angle = Microsoft.SmallBasic.Library.Math.GetRandomNumber(360f);
				starxv = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Math.Cos(angle * 0.0174), starxv, i);
				staryv = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Math.Sin(angle * 0.0174), staryv, i);
				// 500 + 20 gives x = 520, the same respawn point used for hearts.
				starx = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(500f + 20f, starx, i);
				stary = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(150f, stary, i);
				Microsoft.SmallBasic.Library.Shapes.Move(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(star, i), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(starx, i), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(stary, i));
				// Resetting age here makes the zoom below start again from 0, so a respawned
				// particle grows from nothing.
				startime = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(0f, startime, i);
			}
			// Age grows 0.2 per call, so from 0 it takes about 500 calls to pass 100 and respawn.
			startime = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(startime, i) + 0.2, startime, i);
			// Adding 0.005 to vertical speed each step bends the path downward. A particle
			// launched with yv 0 reaches yv 1 after 200 steps.
			staryv = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(staryv, i) + 0.005, staryv, i);
			// Position uses the velocity just updated, so the pull acts on this same step.
			starx = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(starx, i) + Microsoft.SmallBasic.Library.Primitive.GetArrayValue(starxv, i), starx, i);
			stary = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(stary, i) + Microsoft.SmallBasic.Library.Primitive.GetArrayValue(staryv, i), stary, i);
			// Angle is age * 15, which turns the star 3 degrees further per call.
			Microsoft.SmallBasic.Library.Shapes.Rotate(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(star, i), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(startime, i) * 15f);
			// Scale is sin(age / 32), used for both axes. It is 0 at age 0, about 1.0 near age 50,
			// and about 0.02 at age 100. Each star grows to full size mid-life and shrinks to
			// almost nothing before it respawns.
			Microsoft.SmallBasic.Library.Shapes.Zoom(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(star, i), Microsoft.SmallBasic.Library.Math.Sin(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(startime, i) / 32f), Microsoft.SmallBasic.Library.Math.Sin(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(startime, i) / 32f));
			Microsoft.SmallBasic.Library.Shapes.Move(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(star, i), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(starx, i), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(stary, i));
		}
		// Hearts follow the same life cycle as the stars, with their own arrays; only the rotation
		// differs.
		for (i = 0f; i <= 12f; i += 1f)
		{
			if (Microsoft.SmallBasic.Library.Primitive.GetArrayValue(hearttime, i) > 100f)
			{
				angle = Microsoft.SmallBasic.Library.Math.GetRandomNumber(360f);
				heartxv = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Math.Cos(angle * 0.0174), heartxv, i);
				heartyv = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Math.Sin(angle * 0.0174), heartyv, i);
				heartx = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(500f + 20f, heartx, i);
				hearty = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(150f, hearty, i);
				Microsoft.SmallBasic.Library.Shapes.Move(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(heart, i), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(heartx, i), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(hearty, i));
				hearttime = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(0f, hearttime, i);
			}
			hearttime = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(hearttime, i) + 0.2, hearttime, i);
			heartyv = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(heartyv, i) + 0.005, heartyv, i);
			heartx = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(heartx, i) + Microsoft.SmallBasic.Library.Primitive.GetArrayValue(heartxv, i), heartx, i);
			hearty = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(hearty, i) + Microsoft.SmallBasic.Library.Primitive.GetArrayValue(heartyv, i), hearty, i);
			// Factor -10 turns the heart 2 degrees per call, opposite to the stars' 3.
			Microsoft.SmallBasic.Library.Shapes.Rotate(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(heart, i), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(hearttime, i) * -10f);
			Microsoft.SmallBasic.Library.Shapes.Zoom(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(heart, i), Microsoft.SmallBasic.Library.Math.Sin(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(hearttime, i) / 32f), Microsoft.SmallBasic.Library.Math.Sin(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(hearttime, i) / 32f));
			Microsoft.SmallBasic.Library.Shapes.Move(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(heart, i), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(heartx, i), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(hearty, i));
		}
	}
}
