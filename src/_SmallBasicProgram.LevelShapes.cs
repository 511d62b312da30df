/*
 * Manages the Small Basic shapes of a 20-column by 16-row tile grid (levelshapes, indexed by row y
 * then column x) together with the shadow and crystal shapes. sort re-creates the images of tiles
 * whose level value is 3. levelexplosion animates the players, shadows, crystals and tiles
 * outward. levelrelease removes them. All three methods use the shared static counters x, y and i.
 */
using Microsoft.SmallBasic.Library;
internal sealed partial class _SmallBasicProgram
{
  internal static void sort()
  {
    y = 0;
    while (y <= 15)
    {
      x = 0;
      while (x <= 19)
      {
        // Water tiles (cell value 3) are rebuilt so their image sits above anything drawn on them
        // earlier, over all 20 columns of the grid.
        if (Primitive.GetArrayValue(Primitive.GetArrayValue(level, y), x) == 3)
        {
          Shapes.Remove(Primitive.GetArrayValue(Primitive.GetArrayValue(levelshapes, y), x));
          // The inner SetArrayValue puts the new image into a copy of row y at column x, and the
          // outer one stores that row back at y, so the grid keeps the new shape name.
          levelshapes = Primitive.SetArrayValue(Primitive.SetArrayValue(Shapes.AddImage(Primitive.GetArrayValue(image, "3")), Primitive.GetArrayValue(levelshapes, y), x), levelshapes, y);
          // Cells are 50 px wide and 40 px tall, shifted right by korrx; for x=2, y=3 the tile
          // lands at (100 + korrx, 120).
          Shapes.Move(Primitive.GetArrayValue(Primitive.GetArrayValue(levelshapes, y), x), ((x * 50) + korrx), ((y * 40) - 0));
        }
        x = (x + 1);
      }
      y = (y + 1);
    }
  }
  internal static void levelexplosion()
  {
    // Each player keeps its current left and slides to top 1500 over 4000 ms.
    Shapes.Animate(player1, Shapes.GetLeft(player1), 1500, 4000);
    Shapes.Animate(player2, Shapes.GetLeft(player2), 1500, 4000);
    i = 0;
    // The bound is inclusive, so shade is the highest index used, not a count.
    while (i <= shade)
    {
      angle = Math.GetRandomNumber(360);
      // Multiplying by 0.0174 turns degrees into roughly radians. Targets lie on an ellipse of
      // radius 1200 by 600 around (512, 350); angle 90 gives about (512, 950).
      xv = (Math.Cos((angle * 0.0174)) * 1200);
      yv = (Math.Sin((angle * 0.0174)) * 600);
      Shapes.Animate(Primitive.GetArrayValue(shadow, i), (xv + 512), (yv + 350), 1500);
      i = (i + 1);
    }
    i = 0;
    while (i <= cryst)
    {
      angle = Math.GetRandomNumber(360);
      xv = (Math.Cos((angle * 0.0174)) * 1200);
      yv = (Math.Sin((angle * 0.0174)) * 600);
      // Crystals whose top is 0 or less are left where they are.
      if (Shapes.GetTop(Primitive.GetArrayValue(crystalimg, i)) > 0)
      {
        Shapes.Animate(Primitive.GetArrayValue(crystalimg, i), (xv + 512), (yv + 350), 1500);
      }
      if (Shapes.GetTop(Primitive.GetArrayValue(crystalbnk, i)) > 0)
      {
        Shapes.Animate(Primitive.GetArrayValue(crystalbnk, i), (xv + 512), (yv + 350), 1500);
      }
      i = (i + 1);
    }
    y = 0;
    while (y <= 15)
    {
      x = 0;
      while (x <= 19)
      {
        angle = Math.GetRandomNumber(360);
        xv = (Math.Cos((angle * 0.0174)) * 1200);
        yv = (Math.Sin((angle * 0.0174)) * 600);
        // Each of the 320 tiles gets its own random direction.
        Shapes.Animate(Primitive.GetArrayValue(Primitive.GetArrayValue(levelshapes, y), x), (xv + 512), (yv + 350), 1500);
        x = (x + 1);
      }
      y = (y + 1);
    }
  }
  internal static void levelrelease()
  {
    y = 0;
    while (y <= 15)
    {
      x = 0;
      while (x <= 19)
      {
        Shapes.Remove(Primitive.GetArrayValue(Primitive.GetArrayValue(levelshapes, y), x));
        x = (x + 1);
      }
      y = (y + 1);
    }
    i = 0;
    while (i <= shade)
    {
      Shapes.Remove(Primitive.GetArrayValue(shadow, i));
      i = (i + 1);
    }
    i = 0;
    while (i <= cryst)
    {
      // Both crystal arrays share the index i, from 0 up to cryst.
      Shapes.Remove(Primitive.GetArrayValue(crystalimg, i));
      Shapes.Remove(Primitive.GetArrayValue(crystalbnk, i));
      i = (i + 1);
    }
    i = 0;
    // Remove is given the whole star array 21 times, which names no shape, so the stars stay.
    while (i <= 20)
    {
      Shapes.Remove(star);
      i = (i + 1);
    }
  }
}
