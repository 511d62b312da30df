/*
 * Lays animated shadow pieces over the low cells of the 16-row by 20-column grid held in level,
 * using the neighbouring high cells to choose each piece. Each qualifying cell gets one random
 * starting point, and every piece for that cell is created there and animated onto the cell's grid
 * position. Handles are written into shadow starting at the current value of shade, which is
 * advanced once per piece and never reset here. The call relies on level, path, korrx and animtime
 * already being set.
 */
using Microsoft.SmallBasic.Library;
internal sealed partial class _SmallBasicProgram
{
// Subroutines / Functions
internal static void loadshadow()
{
    y = 0;
    while (y <= 15)
    {
        x = 0;
        while (x <= 19)
        {
            // Only cells with a value of at most 2 that are not a blank space receive shadows.
            if (Primitive.ConvertToBoolean(Primitive.op_And((Primitive.GetArrayValue(Primitive.GetArrayValue(level, y), x) <= 2), Primitive.GetArrayValue(Primitive.GetArrayValue(level, y), x) != " ")))
            {
                // The single angle is shared by every piece of this cell, so they all start from
                // one point and arrive together. Multiplying by 0.0174 turns degrees into radians.
                // For example, an angle of 90 gives xv ≈ 5.8 and yv ≈ 600, so the start is about
                // (518, 950).
                angle = Math.GetRandomNumber(360);
                xv = (Math.Cos((angle * 0.0174)) * 1200);
                yv = (Math.Sin((angle * 0.0174)) * 600);
                // Straight-edge pieces are added for a west, east or north neighbour with a value
                // of 6 or more. No neighbour below the cell is checked for a straight edge.
                if (Primitive.GetArrayValue(Primitive.GetArrayValue(level, y), (x - 1)) >= 6)
                {
                    // The handle goes into slot shade and shade is then incremented, so each piece
                    // keeps its own slot and no earlier handle is overwritten.
                    shadow = Primitive.SetArrayValue(Shapes.AddImage((path + "/SW.png")), shadow, shade);
                    Shapes.Move(Primitive.GetArrayValue(shadow, shade), (xv + 512), (yv + 350));
                    // Cells are 50 wide and 40 tall, shifted by korrx. Cell (3, 2) lands at (150 +
                    // korrx, 80), and the move takes 1.2 times animtime.
                    Shapes.Animate(Primitive.GetArrayValue(shadow, shade), ((x * 50) + korrx), ((y * 40) - 0), (animtime * 1.2));
                    shade = (shade + 1);
                }
                if (Primitive.GetArrayValue(Primitive.GetArrayValue(level, y), (x + 1)) >= 6)
                {
                    shadow = Primitive.SetArrayValue(Shapes.AddImage((path + "/SE.png")), shadow, shade);
                    Shapes.Move(Primitive.GetArrayValue(shadow, shade), (xv + 512), (yv + 350));
                    Shapes.Animate(Primitive.GetArrayValue(shadow, shade), ((x * 50) + korrx), ((y * 40) - 0), (animtime * 1.2));
                    shade = (shade + 1);
                }
                if (Primitive.GetArrayValue(Primitive.GetArrayValue(level, (y - 1)), x) >= 6)
                {
                    shadow = Primitive.SetArrayValue(Shapes.AddImage((path + "/SN.png")), shadow, shade);
                    Shapes.Move(Primitive.GetArrayValue(shadow, shade), (xv + 512), (yv + 350));
                    Shapes.Animate(Primitive.GetArrayValue(shadow, shade), ((x * 50) + korrx), ((y * 40) - 0), (animtime * 1.2));
                    shade = (shade + 1);
                }
                // A corner piece is added only when both adjacent sides are low but the diagonal
                // cell is high. For the north-west corner, that means west ≤ 2, north ≤ 2 and
                // north-west ≥ 6, so it never coincides with a straight west or north piece.
                if (Primitive.ConvertToBoolean(Primitive.op_And(Primitive.op_And((Primitive.GetArrayValue(Primitive.GetArrayValue(level, y), (x - 1)) <= 2), (Primitive.GetArrayValue(Primitive.GetArrayValue(level, (y - 1)), x) <= 2)), (Primitive.GetArrayValue(Primitive.GetArrayValue(level, (y - 1)), (x - 1)) >= 6))))
                {
                    shadow = Primitive.SetArrayValue(Shapes.AddImage((path + "/SNW.png")), shadow, shade);
                    Shapes.Move(Primitive.GetArrayValue(shadow, shade), (xv + 512), (yv + 350));
                    Shapes.Animate(Primitive.GetArrayValue(shadow, shade), ((x * 50) + korrx), ((y * 40) - 0), (animtime * 1.2));
                    shade = (shade + 1);
                }
                if (Primitive.ConvertToBoolean(Primitive.op_And(Primitive.op_And((Primitive.GetArrayValue(Primitive.GetArrayValue(level, y), (x + 1)) <= 2), (Primitive.GetArrayValue(Primitive.GetArrayValue(level, (y - 1)), x) <= 2)), (Primitive.GetArrayValue(Primitive.GetArrayValue(level, (y - 1)), (x + 1)) >= 6))))
                {
                    shadow = Primitive.SetArrayValue(Shapes.AddImage((path + "/SNE.png")), shadow, shade);
                    Shapes.Move(Primitive.GetArrayValue(shadow, shade), (xv + 512), (yv + 350));
                    Shapes.Animate(Primitive.GetArrayValue(shadow, shade), ((x * 50) + korrx), ((y * 40) - 0), (animtime * 1.2));
                    shade = (shade + 1);
                }
                // The two south corners apply the same rule to row y + 1.
                if (Primitive.ConvertToBoolean(Primitive.op_And(Primitive.op_And((Primitive.GetArrayValue(Primitive.GetArrayValue(level, y), (x - 1)) <= 2), (Primitive.GetArrayValue(Primitive.GetArrayValue(level, (y + 1)), x) <= 2)), (Primitive.GetArrayValue(Primitive.GetArrayValue(level, (y + 1)), (x - 1)) >= 6))))
                {
                    shadow = Primitive.SetArrayValue(Shapes.AddImage((path + "/SSW.png")), shadow, shade);
                    Shapes.Move(Primitive.GetArrayValue(shadow, shade), (xv + 512), (yv + 350));
                    Shapes.Animate(Primitive.GetArrayValue(shadow, shade), ((x * 50) + korrx), ((y * 40) - 0), (animtime * 1.2));
                    shade = (shade + 1);
                }
                if (Primitive.ConvertToBoolean(Primitive.op_And(Primitive.op_And((Primitive.GetArrayValue(Primitive.GetArrayValue(level, y), (x + 1)) <= 2), (Primitive.GetArrayValue(Primitive.GetArrayValue(level, (y + 1)), x) <= 2)), (Primitive.GetArrayValue(Primitive.GetArrayValue(level, (y + 1)), (x + 1)) >= 6))))
                {
                    shadow = Primitive.SetArrayValue(Shapes.AddImage((path + "/SSE.png")), shadow, shade);
                    Shapes.Move(Primitive.GetArrayValue(shadow, shade), (xv + 512), (yv + 350));
                    Shapes.Animate(Primitive.GetArrayValue(shadow, shade), ((x * 50) + korrx), ((y * 40) - 0), (animtime * 1.2));
                    shade = (shade + 1);
                }
            }
            x = (x + 1);
        }
        y = (y + 1);
    }
}
}
