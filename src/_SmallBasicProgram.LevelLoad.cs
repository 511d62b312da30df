/*
 * Builds the current stage from the sixteen text rows in block[stage], one character per cell. It
 * fills the ground, level and chestarray grids and creates images that fly in from random points
 * on an ellipse to their grid cells. The rows are scanned several times so that shapes are created
 * in layers: code 3 blocks first, then cells below 2 together with C and D, then crystals,
 * player1, and blocks of 4 and up, with player2 created last. It also resets the counters, the
 * player's start cell and the pending gem state.
 */
using Microsoft.SmallBasic.Library;

internal sealed partial class _SmallBasicProgram 
{
  internal static void levelload () 
  {
    // cryst counts the crystals created below and is the next free index into crystalimg and
    // crystalbnk.
    cryst = 0;
    // The start cell (4,4) is kept only when the stage has no X, Y or Z cell.
    posx = 4;
    posy = 4;
    moves = 0;
    // Rows run from 0 to 15, and each row's string length sets its number of columns. p starts at
    // 1 because GetSubText is 1-based, so the cell's column is p - 1.
    for (i = 0; i <= 15; i = i + 1) 
    {
      for (p = 1; p <= Text.GetLength(block[stage][i]); p = p + 1) 
      {
        blockcode = Text.GetSubText(block[stage][i], p, 1);
        // X marks the player's start cell and is stored as floor code 0.
        if (blockcode == "X") 
        {
          posy = i;
          posx = p - 1;
          blockcode = 0;
        }
        // Ground records what lies under a cell: 2 becomes 0, C becomes A, D becomes B, and any
        // other code is kept. This pass fills ground before loadshadowwater is called.
        if (blockcode == 2) 
        {
          ground[i] = Primitive.SetArrayValue(0, ground[i], p - 1);
        }
        else if (blockcode == "C") 
        {
          ground[i] = Primitive.SetArrayValue("A", ground[i], p - 1);
        }
        else if (blockcode == "D") 
        {
          ground[i] = Primitive.SetArrayValue("B", ground[i], p - 1);
        }
        else 
        {
          ground[i] = Primitive.SetArrayValue(blockcode, ground[i], p - 1);
        }
      }
    }
    for (i = 0; i <= 15; i = i + 1) 
    {
      for (p = 1; p <= Text.GetLength(block[stage][i]); p = p + 1) 
      {
        blockcode = Text.GetSubText(block[stage][i], p, 1);
        // Only code 3 blocks get their images in this pass.
        if (blockcode == 3) 
        {
          levelshapes[i] = Primitive.SetArrayValue(Shapes.AddImage(image[blockcode]), levelshapes[i], p - 1);
          angle = Math.GetRandomNumber(360);
          // 0.0174 is about pi/180 and turns degrees into radians. The start point lies on a 1000
          // by 550 ellipse around (512, 350), so angle 0 starts the shape at (1512, 350).
          xv = Math.Cos(angle * 0.0174) * 1000;
          yv = Math.Sin(angle * 0.0174) * 550;
          Shapes.Move(levelshapes[i][p - 1], xv + 512, yv + 350);
          // The target is x = column * 50 + korrx and y = row * 40. For example, row 3 and column
          // 4 end at (200 + korrx, 120).
          Shapes.Animate(levelshapes[i][p - 1], (p - 1) * 50 + korrx, i * 40 - 0, animtime);
        }
      }
    }
    loadshadowwater();
    for (i = 0; i <= 15; i = i + 1) 
    {
      for (p = 1; p <= Text.GetLength(block[stage][i]); p = p + 1) 
      {
        blockcode = Text.GetSubText(block[stage][i], p, 1);
        // Y and Z also mark the start cell, with A or B as the floor under the player.
        if (blockcode == "X") 
        {
          posy = i;
          posx = p - 1;
          blockcode = 0;
        }
        else if (blockcode == "Y") 
        {
          posy = i;
          posx = p - 1;
          blockcode = "A";
        }
        else if (blockcode == "Z") 
        {
          posy = i;
          posx = p - 1;
          blockcode = "B";
        }
        if (blockcode == 2) 
        {
          ground[i] = Primitive.SetArrayValue(0, ground[i], p - 1);
        }
        else if (blockcode == "C") 
        {
          ground[i] = Primitive.SetArrayValue("A", ground[i], p - 1);
        }
        else if (blockcode == "D") 
        {
          ground[i] = Primitive.SetArrayValue("B", ground[i], p - 1);
        }
        else 
        {
          ground[i] = Primitive.SetArrayValue(blockcode, ground[i], p - 1);
        }
        // In level, C and D become 2, the same code as a plain crystal cell, while ground keeps A
        // or B under it.
        if (blockcode == "C") 
        {
          level[i] = Primitive.SetArrayValue(2, level[i], p - 1);
        }
        else if (blockcode == "D") 
        {
          level[i] = Primitive.SetArrayValue(2, level[i], p - 1);
        }
        else 
        {
          level[i] = Primitive.SetArrayValue(blockcode, level[i], p - 1);
        }
        if (blockcode == "C") 
        {
          levelshapes[i] = Primitive.SetArrayValue(Shapes.AddImage(image["A"]), levelshapes[i], p - 1);
          angle = Math.GetRandomNumber(360);
          xv = Math.Cos(angle * 0.0174) * 1200;
          yv = Math.Sin(angle * 0.0174) * 600;
          Shapes.Move(levelshapes[i][p - 1], xv + 512, yv + 350);
          Shapes.Animate(levelshapes[i][p - 1], (p - 1) * 50 + korrx, i * 40 - 0, animtime);
        }
        else if (blockcode == "D") 
        {
          levelshapes[i] = Primitive.SetArrayValue(Shapes.AddImage(image["B"]), levelshapes[i], p - 1);
          angle = Math.GetRandomNumber(360);
          xv = Math.Cos(angle * 0.0174) * 1200;
          yv = Math.Sin(angle * 0.0174) * 600;
          Shapes.Move(levelshapes[i][p - 1], xv + 512, yv + 350);
          Shapes.Animate(levelshapes[i][p - 1], (p - 1) * 50 + korrx, i * 40 - 0, animtime);
        }
        else if (blockcode < 2) 
        {
          levelshapes[i] = Primitive.SetArrayValue(Shapes.AddImage(image[blockcode]), levelshapes[i], p - 1);
          angle = Math.GetRandomNumber(360);
          xv = Math.Cos(angle * 0.0174) * 1200;
          yv = Math.Sin(angle * 0.0174) * 600;
          Shapes.Move(levelshapes[i][p - 1], xv + 512, yv + 350);
          Shapes.Animate(levelshapes[i][p - 1], (p - 1) * 50 + korrx, i * 40 - 0, animtime);
        }
        else if (blockcode == 2) 
        {
          levelshapes[i] = Primitive.SetArrayValue(Shapes.AddImage(image["0"]), levelshapes[i], p - 1);
          angle = Math.GetRandomNumber(360);
          xv = Math.Cos(angle * 0.0174) * 1200;
          yv = Math.Sin(angle * 0.0174) * 600;
          Shapes.Move(levelshapes[i][p - 1], xv + 512, yv + 350);
          Shapes.Animate(levelshapes[i][p - 1], (p - 1) * 50 + korrx, i * 40 - 0, animtime);
        }
      }
    }
    // This busy-wait scales with loopmssec and pauses before the crystals are created.
    loopdelay = 1600 * loopmssec;
    num = 0;
    while (num < loopdelay) 
    {
      num = num + 1;
    }
    f = 0;
    for (i = 0; i <= 15; i = i + 1) 
    {
      for (p = 1; p <= Text.GetLength(block[stage][i]); p = p + 1) 
      {
        blockcode = Text.GetSubText(block[stage][i], p, 1);
        // Each 2, C or D cell gets a crystal, and chestarray maps that cell to the crystal's
        // index.
        if ((blockcode == 2) || (blockcode == "C") || (blockcode == "D")) 
        {
          crystalimg[cryst] = Shapes.AddImage(image[2]);
          crystalbnk[cryst] = Shapes.AddImage(path + "/sokocuteg2.png");
          chestarray[i] = Primitive.SetArrayValue(cryst, chestarray[i], p - 1);
          angle = Math.GetRandomNumber(360);
          xv = Math.Cos(angle * 0.0174) * 1200;
          yv = Math.Sin(angle * 0.0174) * 600;
          Shapes.Move(crystalimg[cryst], xv + 512, yv + 350);
          // Crystals start after the delay and animate for 1.5 times animtime, so they land after
          // the blocks do.
          Shapes.Animate(crystalimg[cryst], (p - 1) * 50 + korrx, i * 40 - 0, animtime * 1.5);
          // The second image for each crystal is parked above the screen at y = -100 and spaced 52
          // pixels apart by index, so crystal 3 sits at x = 156.
          Shapes.Move(crystalbnk[cryst], cryst * 52, -100);
          cryst = cryst + 1;
        }
      }
    }
    // player1 is placed directly on the start cell with no animation, and xplayer and yplayer are
    // later read from it.
    player1 = Shapes.AddImage(path + "/sokocutep2.png");
    Shapes.Move(player1, posx * 50 + korrx, posy * 40 - 0);
    loadshadow();
    for (i = 0; i <= 15; i = i + 1) 
    {
      for (p = 1; p <= Text.GetLength(block[stage][i]); p = p + 1) 
      {
        blockcode = Text.GetSubText(block[stage][i], p, 1);
        // These blocks are created after player1 and loadshadow, so they are drawn on top of them.
        if (blockcode >= 4) 
        {
          levelshapes[i] = Primitive.SetArrayValue(Shapes.AddImage(image[blockcode]), levelshapes[i], p - 1);
          angle = Math.GetRandomNumber(360);
          xv = Math.Cos(angle * 0.0174) * 1000;
          yv = Math.Sin(angle * 0.0174) * 550;
          Shapes.Move(levelshapes[i][p - 1], xv + 512, yv + 350);
          Shapes.Animate(levelshapes[i][p - 1], (p - 1) * 50 + korrx, i * 40 - 0, animtime);
        }
      }
    }
    // player2 shares player1's cell and is the last image created.
    player2 = Shapes.AddImage(path + "/sokocutep1.png");
    Shapes.Move(player2, posx * 50 + korrx, posy * 40 - 0);
    xplayer = Shapes.GetLeft(player1);
    yplayer = Shapes.GetTop(player1);
    newmove = 25;
    // A water fall or gem change still pending from the last level ends here, as main's loop ends it.
    gemwater = 99;
    // gemmove and gemfall are cleared together with gemwater and gemchng.
    gemmove = 0;
    gemfall = @false;
    gemchng = 99;
  }
}
