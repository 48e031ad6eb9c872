using System;
using Eto.Drawing;

namespace VELBEREX;

/// <summary>
/// Stateless icon painter. Draws a minimalist vector icon for a given kind on any Eto.Drawing.Graphics target.
/// Coordinates are percentages (0..100) of the icon bounding box; Y axis points up (like in math/geometry).
/// </summary>
public static class FENSABEX_EM_IconPainter
{
  /// <summary>
  /// Pen widths are in drawing units, not percentages, so stroke thickness does not scale with the
  /// icon size.
  /// </summary>
  private const float Lw = 1.2f;
  private const float LwThin = 1f;
  private const float LwThick = 1.4f;

  /// <summary>
  /// Kinds without a case draw nothing. Exceptions are logged and not rethrown to the paint caller.
  /// </summary>
  public static void Paint( Graphics g, RectangleF rect, FENSABEX_EM_IconKind kind )
  {
    try
    {
      switch ( kind )
      {
        case FENSABEX_EM_IconKind.XL:    DrawXLine   ( g , rect ); break;
        case FENSABEX_EM_IconKind.MMO :   DrawMMO     ( g , rect ); break;
        case FENSABEX_EM_IconKind.MMO3:   DrawMMO3    ( g , rect ); break;
        case FENSABEX_EM_IconKind.GCM:    DrawGcm     ( g , rect ); break;
        case FENSABEX_EM_IconKind.CSS:    DrawCss     ( g , rect ); break;
        case FENSABEX_EM_IconKind.CS :    DrawCS      ( g , rect ); break;

        case FENSABEX_EM_IconKind.JSC:    DrawJSC     ( g , rect ); break;
        case FENSABEX_EM_IconKind.REV:    DrawRev     ( g , rect ); break;
        case FENSABEX_EM_IconKind.ST:     DrawST      ( g , rect ); break;
        case FENSABEX_EM_IconKind.OBA:    DrawOBA     ( g , rect ); break;
        case FENSABEX_EM_IconKind.GR:     DrawGr      ( g , rect ); break;
        case FENSABEX_EM_IconKind.VIS:    DrawVis     ( g , rect ); break;
        case FENSABEX_EM_IconKind.LOCK:   DrawLock    ( g , rect ); break;
        case FENSABEX_EM_IconKind.FT:     DrawFt      ( g , rect ); break;
        case FENSABEX_EM_IconKind.ARR:    DrawArr     ( g , rect ); break;
        case FENSABEX_EM_IconKind.TAN :   DrawTan     ( g , rect ); break;

        case FENSABEX_EM_IconKind.JCUT : DrawJCut( g , rect ); break;
        case FENSABEX_EM_IconKind.JOFF :  DrawJOff    ( g , rect ); break;

        case FENSABEX_EM_IconKind.JPP : DrawJPP( g , rect ); break;
        case FENSABEX_EM_IconKind.WPP : DrawWPP( g , rect ); break;
      }
    }
    catch ( Exception ex )
    {
      FENSABEX_EM_Config.Error ( nameof ( Paint ) , ex.Message );
    }
  }

  // ───── primitives ─────

  private static PointF P( RectangleF r, float px, float py )
  {
    // X: 0..100 left→right; Y: 0..100 measured like a math axis (0 at bottom, 100 at top)
    return new PointF(
      r.X + r.Width  * ( px / 100f ),
      r.Y + r.Height * ( ( 100f - py ) / 100f ) );
  }

  private static void Line( Graphics g, RectangleF r, float x1, float y1, float x2, float y2, Color c, float lw = Lw )
  {
    // A new pen is created and disposed for every segment.
    using ( Pen p = new Pen ( c , lw ) )
      g.DrawLine ( p , P ( r , x1 , y1 ) , P ( r , x2 , y2 ) );
  }

  private static void Rect( Graphics g, RectangleF r, float x1, float y1, float x2, float y2, Color c, float lw = Lw )
  {
    // Four separate segments, so the corners get no line join.
    Line ( g , r , x1 , y1 , x2 , y1 , c , lw );
    Line ( g , r , x2 , y1 , x2 , y2 , c , lw );
    Line ( g , r , x2 , y2 , x1 , y2 , c , lw );
    Line ( g , r , x1 , y2 , x1 , y1 , c , lw );
  }

  private static void FilledRect( Graphics g, RectangleF r, float x1, float y1, float x2, float y2, Color c )
  {
    // Because Y is flipped, the top-left corner comes from (x1, y2). x1 < x2 and y1 < y2 are
    // required for a positive size. Example: in a 20×20 rect at the origin, (42, 70)–(58, 94)
    // gives top-left (8.4, 1.2) and size 3.2 × 4.8.
    PointF a = P ( r , x1 , y2 );
    PointF b = P ( r , x2 , y1 );
    g.FillRectangle ( c , new RectangleF ( a.X , a.Y , b.X - a.X , b.Y - a.Y ) );
  }

  /// <summary>Окружность с центром (cx,cy); радиус в процентах от ширины и высоты иконки.</summary>
  private static void Circle( Graphics g, RectangleF r, float cx, float cy, float radiusPct, Color c, float lw = Lw )
  {
    // The percentage applies to width and height separately, so a non-square rect gives an
    // ellipse. Example: 7 on a 32 × 16 rect gives radii 2.24 and 1.12.
    float rx = r.Width  * radiusPct / 100f;
    float ry = r.Height * radiusPct / 100f;
    PointF ctr = P ( r , cx , cy );
    using ( Pen p = new Pen ( c , lw ) )
      g.DrawEllipse ( p , ctr.X - rx , ctr.Y - ry , 2f * rx , 2f * ry );
  }

  private static void Dot( Graphics g, RectangleF r, float cx, float cy, float radiusPct, Color c )
  {
    float rx = r.Width  * radiusPct / 100f;
    float ry = r.Height * radiusPct / 100f;
    PointF ctr = P ( r , cx , cy );
    g.FillEllipse ( c , ctr.X - rx , ctr.Y - ry , 2f * rx , 2f * ry );
  }

  /// <summary>
  /// Пунктирный отрезок из штрихов длиной <paramref name="dashPct"/>,
  /// разделённых пробелами длиной <paramref name="gapPct"/>.
  /// Последний штрих обрезается по концу отрезка.
  /// </summary>
  private static void DashedLine( Graphics g, RectangleF r,
                                  float x1, float y1, float x2, float y2,
                                  float dashPct, float gapPct, Color c, float lw = Lw )
  {
    float dx = x2 - x1;
    float dy = y2 - y1;
    float len = (float) Math.Sqrt ( dx * dx + dy * dy );
    // Degenerate segments are skipped so the unit vector below never divides by zero.
    if ( len < 0.001f )
      return;

    float ux = dx / len;
    float uy = dy / len;

    float t = 0f;
    using ( Pen p = new Pen ( c , lw ) )
    {
      // Lengths are in percentage units along the segment. Example: JSC's 35-unit run with dash 4
      // and gap 3 draws five dashes starting at 0, 7, 14, 21 and 28, the last ending at 32.
      while ( t < len )
      {
        float end = Math.Min ( t + dashPct , len );
        g.DrawLine ( p , P ( r , x1 + ux * t , y1 + uy * t ) , P ( r , x1 + ux * end , y1 + uy * end ) );
        // dashPct + gapPct must be positive, otherwise t never advances and the loop does not end.
        t = end + gapPct; // next dash starts after gap
      }
    }
  }

  /// <summary>Наконечник стрелки: острие в (tipX,tipY), направление (dirX,dirY), длина и полуширина головы.</summary>
  private static void Arrow( Graphics g, RectangleF r, float tipX, float tipY, float dirX, float dirY,
                             float headLen, float halfWidth, Color c, float lw = Lw )
  {
    float len = (float) Math.Sqrt ( dirX * dirX + dirY * dirY );
    // A zero direction is ignored for the same reason.
    if ( len < 0.001f )
      return;

    float ux = dirX / len;
    float uy = dirY / len;

    // нормаль к направлению
    float nx = -uy;
    float ny = ux;
    // The head base sits headLen behind the tip. Only the two barbs, offset ±halfWidth along the
    // normal, are drawn, so any shaft needs a separate Line.
    float hx = tipX - ux * headLen;
    float hy = tipY - uy * headLen;

    Line ( g , r , tipX , tipY , hx + nx * halfWidth , hy + ny * halfWidth , c , lw );
    Line ( g , r , tipX , tipY , hx - nx * halfWidth , hy - ny * halfWidth , c , lw );
  }

  /// <summary>Дуга с центром (cx,cy) и радиусом radiusPct от угла startDeg на sweepDeg (в градусах, 0 = right, 90 = up).</summary>
  private static void Arc( Graphics g, RectangleF r,
                           float cx, float cy, float radiusPct,
                           float startDeg, float sweepDeg, Color c, float lw = Lw )
  {
    float rx = r.Width  * radiusPct / 100f;
    float ry = r.Height * radiusPct / 100f;
    PointF ctr = P ( r , cx , cy );
    using ( Pen p = new Pen ( c , lw ) )
      g.DrawArc ( p , ctr.X - rx , ctr.Y - ry , 2f * rx , 2f * ry , -startDeg , -sweepDeg );
  }

  // ───── icon glyph drawings ─────

  private static readonly Color Green   = Color.Parse ( "#2BAD4A" );
  private static readonly Color Red     = Colors.Red;
  private static readonly Color White   = Colors.White;

  /// <summary>Red X across the icon with a green diamond in the centre.</summary>
  private static void DrawXLine( Graphics g, RectangleF r )
  {
    Line ( g , r , 5f , 5f , 95f , 95f , Red );
    Line ( g , r , 5f , 95f , 95f , 5f , Red );

    Line ( g , r , 50f , 62f , 62f , 50f , Green );
    Line ( g , r , 62f , 50f , 50f , 38f , Green );
    Line ( g , r , 50f , 38f , 38f , 50f , Green );
    Line ( g , r , 38f , 50f , 50f , 62f , Green );
  }

  /// <summary>
  /// The arc runs 270° counter-clockwise from the right, ending at the bottom point (50, 50 − 12 =
  /// 38), where the left-pointing arrow head is placed.
  /// </summary>
  private static void DrawMMO( Graphics g, RectangleF r )
  {
    // четыре зелёных блока вокруг центра
    FilledRect ( g , r , 42f , 70f , 58f , 94f , Green );          // top
    FilledRect ( g , r , 70f , 42f , 94f , 58f , Green );          // right
    FilledRect ( g , r , 42f , 6f , 58f , 30f , Green );            // bot
    FilledRect ( g , r , 6f , 42f , 30f , 58f , Green );            // left

    // красная дуга на 270°
    Arc ( g , r , 50f , 50f , 12f , 0f , 270f , Red );

    // наконечник стрелки в конце дуги
    Arrow ( g , r , 50f , 38f , -1f , 0f , 5f , 3f , Red );

    // white dot in the centre
    Dot ( g , r , 50f , 50f , 1.8f , White );
  }

  // ───── MMO3: два блока и стрелка между ними ─────
  private static void DrawMMO3( Graphics g, RectangleF r )
  {
    FilledRect ( g , r , 8f , 35f , 40f , 55f , Green );
    Line ( g , r , 44f , 45f , 62f , 45f , Red );
    Line ( g , r , 62f , 45f , 56f , 49f , Red );
    Line ( g , r , 62f , 45f , 56f , 41f , Red );
    FilledRect ( g , r , 66f , 20f , 86f , 80f , Green );
  }
  
  private static void DrawGcm( Graphics g, RectangleF r )
  {
    // две вертикальные красные линии
    Line ( g , r , 25f , 10f , 25f , 90f , Red );
    Line ( g , r , 75f , 10f , 75f , 90f , Red );

    // зелёные квадраты на линиях
    Rect ( g , r , 16f , 41f , 34f , 59f , Green , LwThick );
    Rect ( g , r , 66f , 41f , 84f , 59f , Green , LwThick );

    // The arrow spans the gap between the inner square edges at 34 and 66, leaving 2 units on each
    // side.
    float left = 36f;
    float right = 64f;
    
    // horizontal red line with arrow head at its right end
    Line ( g , r , left , 50f , right , 50f , Red );
    // With headLen 5 the barbs end at x 59.
    Arrow ( g , r , right , 50f , 1f , 0f , 5f , 4f , Red );
  }

  // ───── CSS ─────

  // Зелёная рамка, красный крест и белый квадрат в центре.
  private static void DrawCss( Graphics g, RectangleF r )
  {
    Rect ( g , r ,  20f , 25f , 80f , 75f , Green );
    Line ( g , r ,  20f , 25f , 80f , 75f , Red );
    Line ( g , r ,  80f , 25f , 20f , 75f , Red );
    FilledRect ( g , r , 44f , 44f , 56f , 56f , White );
  }

  // Красная рамка с крестом и вложенная зелёная рамка с крестом.
  private static void DrawCS( Graphics g, RectangleF r )
  {
    Rect ( g , r ,  10f , 25f , 90f , 75f , Red );
    Line ( g , r , 10f , 25f , 90f , 75f , Red );
    Line ( g , r , 90f , 25f , 10f , 75f , Red );

    Rect ( g , r ,  35f , 40f , 65f , 60f , Green );
    Line ( g , r , 35f , 40f , 65f , 60f , Green );
    Line ( g , r , 65f , 40f , 35f , 60f , Green );
  }

  // ───── JSC: горизонтальная ось (сплошная + пунктир) и наклонная красная линия ─────
  private static void DrawJSC( Graphics g, RectangleF r )
  {
    // The solid and dashed halves meet at x 50.
    Line ( g , r , 15f , 50f , 50f , 50f , White );
    DashedLine ( g , r , 50f , 50f , 85f , 50f , 4f , 3f , White );
    Line ( g , r , 30f , 15f , 75f , 90f , Red , LwThick );
  }

  // ───── REV: волнистый замкнутый контур из полуокружностей ─────
  private static void DrawRev( Graphics g, RectangleF r )
  {
    // Four scallops of 17.5 span exactly 15 to 85 (4 × 17.5 = 70), so the top and bottom rows end
    // where the side arcs are centred.
    float scallopWidth = 17.5f;
    for ( int i = 0 ; i < 4 ; i++ )
    {
      // Centres fall at 23.75, 41.25, 58.75 and 76.25.
      float topCx = 15f + ( i + 0.5f ) * scallopWidth;
      Arc ( g , r , topCx , 65f , scallopWidth / 2 , 0f , 180f , Green );
    }
    for ( int i = 0 ; i < 4 ; i++ )
    {
      float botCx = 15f + ( i + 0.5f ) * scallopWidth;
      Arc ( g , r , botCx , 35f , scallopWidth / 2 , 180f , 180f , Green );
    }

    // Two side scallops of 15 span y 35 to 65, the heights of the bottom and top rows.
    float sideScallop = 15f;
    for ( int i = 0 ; i < 2 ; i++ )
    {
      float cy = 35f + ( i + 0.5f ) * sideScallop;
      // Right arcs start at 270° and left arcs at 90°, so each 180° sweep bulges outward.
      Arc ( g , r , 85f , cy , sideScallop / 2 , 270f , 180f , Green );
      Arc ( g , r , 15f , cy , sideScallop / 2 , 90f , 180f , Green );
    }
  }

  // ───── ST: замкнутый четырёхугольник ─────
  private static void DrawST( Graphics g, RectangleF r )
  {
    Line ( g , r , 20f , 30f , 80f , 30f , Green );
    Line ( g , r , 80f , 30f , 80f , 60f , Green );
    Line ( g , r , 80f , 60f , 20f , 80f , Green );
    Line ( g , r , 20f , 80f , 20f , 30f , Green );
  }

  /// <summary>
  /// Squares are centred at 22%, 50% and 78% of the axis. The axis from (15, 25) to (85, 75) is
  /// about 86.0 long, so the middle square sits at (50, 50).
  /// </summary>
  private static void DrawOBA( Graphics g, RectangleF r )
  {
    float d = 15f;
    float c = 25f;
    float v = 85f;
    float C = 75f;
    Line ( g , r , d , c , v , C , Red );

    // центральная ось (red)
    float dx = v - d;
    float dy = C - c;
    float lenAxis = (float) Math.Sqrt ( dx * dx + dy * dy );
    float ux = dx / lenAxis;
    float uy = dy / lenAxis;

    float nx = -uy;
    float ny = ux;

    float[] fractions = [.22f, 0.5f , .78f];
    float half = 7F;

    // повёрнутые квадраты вдоль оси
    foreach ( float f in fractions )
    {
      float dist = f * lenAxis;

      float px = d + ux * dist;
      float py = c + uy * dist;

      // Corners are built from the axis direction and its normal, so each square of side 14 turns
      // with the line.
      float x1 = px + ux * -half + nx * -half;
      float y1 = py + uy * -half + ny * -half;
      float x2 = px + ux * half + nx * -half;
      float y2 = py + uy * half + ny * -half;
      float x3 = px + ux * half + nx * half;
      float y3 = py + uy * half + ny * half;
      float x4 = px + ux * -half + nx * half;
      float y4 = py + uy * -half + ny * half;

      Line ( g , r , x1 , y1 , x2 , y2 , Green );
      Line ( g , r , x2 , y2 , x3 , y3 , Green );
      Line ( g , r , x3 , y3 , x4 , y4 , Green );
      Line ( g , r , x4 , y4 , x1 , y1 , Green );
    }
  }

  // ───── GR: four circles on a diagonal with a small mark in the middle ─────
  private static void DrawGr( Graphics g, RectangleF r )
  {
    float[] centerXs = [25f , 40f , 60f , 75];
    float[] centerYs = [25f , 40f , 60f , 75];

    Color[] circleColors = [Green , Red , Red , Green];
    
    for ( int i = 0 ; i < 4 ; i++ )
      Circle ( g , r , centerXs[i] , centerYs[i] , 7 , circleColors[i] );

    Line ( g , r , 47 , 47f , 49f , 51 , Red, 1f );
    Line ( g , r , 49f , 51f , 47f , 53 , Red, 1f );
    Line ( g , r , 53 , 47f , 51f , 49 , Red, 1f );
    Line ( g , r , 51f , 49f , 53 , 53 , Red, 1f );
  }

  // ───── VIS: зелёная рамка с красным крестом ─────
  private static void DrawVis( Graphics g, RectangleF r )
  {
    Rect ( g , r , 15f , 15f , 85f , 85f , Green );
    // The cross is inset 5 from each frame edge.
    Line ( g , r , 20f , 20f , 80f , 80f , Red );
    Line ( g , r , 20f , 80f , 80f , 20f , Red );
  }

  // ───── LOCK: замок — корпус, дужка и красная скважина ─────
  private static void DrawLock( Graphics g, RectangleF r )
  {
    Rect ( g , r , 25f , 15f , 75f , 55f , Green );
    // Legs at 35 and 65 match the arc ends: centre 50 ± radius 15.
    Line ( g , r , 35f , 55f , 35f , 70f , Green );
    Line ( g , r , 65f , 55f , 65f , 70f , Green );
    Arc ( g , r , 50f , 70f , 15f , 0f , 180f , Green );
    Circle ( g , r , 50f , 35f , 3f , Red );
  }

  // ───── JPP: замкнутый зелёный контур по точкам и красная звезда в центре ─────
  private static void DrawJPP( Graphics g, RectangleF r )
  {
    Line ( g , r , 18f , 60f , 32f , 64f , Green );
    Line ( g , r , 32f , 64f , 50f , 60f , Green );
    Line ( g , r , 50f , 60f , 68f , 66f , Green );
    Line ( g , r , 68f , 66f , 86f , 70f , Green );
    // The lower edge is listed right to left; the last two segments close the left and right ends.
    Line ( g , r , 82f , 34f , 64f , 30f , Green );
    Line ( g , r , 64f , 30f , 46f , 34f , Green );
    Line ( g , r , 46f , 34f , 28f , 29f , Green );
    Line ( g , r , 28f , 29f , 14f , 24f , Green );
    Line ( g , r , 14f , 24f , 18f , 60f , Green );
    Line ( g , r , 86f , 70f , 82f , 34f , Green );

    // 6-лучевая звезда из 12 вершин
    var starXs = new float[12];
    var starYs = new float[12];
    for ( int i = 0 ; i < 12 ; i++ )
    {
      // Vertices are placed every 30° from 90°, so the first outer point (radius 14) is straight
      // up at (50, 61); odd indices are inner points at radius 7.
      double angle = ( 90.0 + i * 30.0 ) * Math.PI / 180.0;
      float rstar = i % 2 == 0 ? 14f : 7f; // внешние и внутренние вершины
      starXs [i] = 50f + (float) ( rstar * Math.Cos ( angle ) );
      starYs[i] = 47f + (float) ( rstar * Math.Sin ( angle ) );
    }
    for ( int i = 0 ; i < 12 ; i++ )
    {
      // Wraps the last vertex back to the first to close the star.
      int ni = ( i + 1 ) % 12;
      Line ( g , r , starXs [i] , starYs[i] , starXs [ni] , starYs[ni], Red );
    }
  }

  // ───── WPP: красная рамка с тремя зелёными строками ─────
  private static void DrawWPP( Graphics g, RectangleF r )
  {
    Rect ( g , r , 20f , 25f , 80f , 75f , Red );
    // Rows are 10 apart and inset 8 from the frame sides.
    Line ( g , r , 28f , 40f , 72f , 40f , Green );
    Line ( g , r , 28f , 50f , 72f , 50f , Green );
    Line ( g , r , 28f , 60f , 72f , 60f , Green );
  }

  // ───── FT: круг с рукояткой и красным перекрестием ─────
  private static void DrawFt( Graphics g, RectangleF r )
  {
    Circle ( g , r , 58f , 60f , 22f , Green );
    // 225° points down-left; the handle runs from the circle edge (22) to twice the radius (44).
    // Example: start ≈ (42.44, 44.44), end ≈ (26.89, 28.89).
    float angle = (float) ( 5 * Math.PI / 4 );
    float startX = 58f + 22f * (float) Math.Cos ( angle );
    float startY = 60f + 22f * (float) Math.Sin ( angle );
    float endX = 58f + 44f * (float) Math.Cos ( angle );
    float endY = 60f + 44f * (float) Math.Sin ( angle );

    float dx = endX - startX;
    float dy = endY - startY;
    float length = (float) Math.Sqrt ( dx * dx + dy * dy );
    float ux = dx / length;
    float uy = dy / length;

    // The handle sides are offset 1.5 along this normal, making the handle 3 units wide.
    float nx = -uy;
    float ny = ux;

    // handle: two parallel sides and the closing end
    Line ( g , r , startX + nx * 1.5f , startY + ny * 1.5f , endX + nx * 1.5f , endY + ny * 1.5f , Green );

    Line ( g , r , startX - nx * 1.5f , startY - ny * 1.5f , endX - nx * 1.5f , endY - ny * 1.5f , Green );

    Line ( g , r , endX + nx * 1.5f , endY + ny * 1.5f , endX - nx * 1.5f , endY - ny * 1.5f , Green );

    // vertical and horizontal cross in the circle centre
    Line ( g , r , 51f , 60f , 65f , 60f , Red );
    Line ( g , r , 58f , 53f , 58f , 67f , Red );
  }

  // ───── ARR: curved arrow ─────
  private static void DrawArr( Graphics g, RectangleF r )
  {
    // широкая дуга
    Arc ( g , r , 50f , 44.5f , 20.5f , -12.7f , 205.4f , Red , LwThick );

    // наконечник стрелки на конце дуги
    Arrow ( g , r , 70f , 40f , 0.222f , -0.975f , 9f , 5f , Red );
  }
  

// ───── TAN: две окружности и две общие касательные ─────
  private static void DrawTan( Graphics g, RectangleF r )
  {
    Circle ( g , r , 25f , 50f , 8f , Green );
    Circle ( g , r , 72f , 50f , 22f , Green );
    // расстояние между центрами
    float dx = 47f;
    float dy = 0f;
    float len = (float) Math.Sqrt ( dx * dx + dy * dy );
    float ux = dx / len;
    float uy = dy / len;

    // нормаль к линии центров
    float nx = -uy;
    float ny = ux;
    // разность радиусов / расстояние между центрами
    float sinA = 14f / len;
    float cosA = (float) Math.Sqrt ( 1 - sinA * sinA );
    // направление к точкам касания
    float tx = ( ( nx * cosA ) - ( ux * sinA ) );
    float ty = ( ( ny * cosA ) - ( uy * sinA ) );

    Line ( g , r , 25f + tx * 8f , 50f + ty * 8f , 72f + tx * 22f , 50f + ty * 22f , Red );
    // Mirrored across the centre line, giving the second outer tangent at about (−0.298, −0.955).
    float tx2 = ( ( -nx * cosA ) - ( ux * sinA ) );
    float ty2 = ( ( -ny * cosA ) - ( uy * sinA ) );
    Line ( g , r , 25f + tx2 * 8f , 50f + ty2 * 8f , 72f + tx2 * 22f , 50f + ty2 * 22f , Red );

  }

  // ───── JCUT: green frame with a red crossed strip in the middle ─────
  private static void DrawJCut( Graphics g, RectangleF r )
  {
    Rect ( g , r , 10f , 35f , 90f , 65f , Green ); // green frame
    // The red strip shares its top and bottom edges with the green frame.
    Rect ( g , r , 36f , 35f , 64f , 65f , Red ); // red cut strip

    Line ( g , r , 36f , 35f , 64f , 65f , Red );
    Line ( g , r , 64f , 35f , 36f , 65f , Red );
  }

  // ───── JOFF: наклонная линия, стрелка и наклонный прямоугольник ─────
  private static void DrawJOff( Graphics g, RectangleF r )
  {
    Line ( g , r , 10f , 14f , 36f , 80f , Green );
    // Hand-built arrow: the barbs run 6 back from the tip at x 58, and 4 up and down.
    Line ( g , r , 40f , 47f , 58f , 47f , Red );
    Line ( g , r , 58f , 47f , 52f , 51f , Red );
    Line ( g , r , 58f , 47f , 52f , 43f , Red );
    Line ( g , r , 59.3f , 17.8f , 83.3f , 79.8f , Green );
    Line ( g , r , 83.3f , 79.8f , 92.7f , 76.2f , Green );
    Line ( g , r , 92.7f , 76.2f , 68.7f , 14.2f , Green );
    Line ( g , r , 68.7f , 14.2f , 59.3f , 17.8f , Green );
  }
}
