/*
 * Flattens a parsed symbol's element list into a single text, and holds one localizable debug
 * string. The text starts with a version token and the canvas width and height. Then, for each
 * element, it adds the type, fill ARGB, stroke ARGB, stroke thickness, two flag tokens, the point
 * count and each point's X and Y, followed by a closing separator. UnitTest runs the default
 * symbol's XAML through NetXamlParser and passes the parser's elements and canvas size to the
 * flattener.
 */
namespace SymbolFactoryNetEngine
{
    using System;
    using System.ComponentModel;

    [Serializable]
    public class SymbolDebug
    {
        private string debugInfo;

        /// <summary>
        /// Chains to the string overload, so both constructors set the value through the DebugInfo
        /// property.
        /// </summary>
        public SymbolDebug() : this("")
        {
        }

        public SymbolDebug(string debugData)
        {
            this.DebugInfo = debugData;
        }

        [Localizable(true)]
        public string DebugInfo
        {
            get
            {
                return this.debugInfo;
            }
            set
            {
                this.debugInfo = value;
            }
        }

        /// <summary>
        /// Round trip of the default empty symbol: its XAML is parsed, and the result is flattened
        /// with version token s634.
        /// </summary>
        private static string UnitTest()
        {
            string data = Symbol.GetDefaultXamlString(); // Get the default empty symbol.
            NetToolKit.NetXamlParser xamlParser = new NetToolKit.NetXamlParser(data); // Parse
            return ConvertElementToString(xamlParser.ElementList, xamlParser.canvasSize, DesignTimeTool.ToolText.s634);
        }

        /// <summary>
        /// Builds the text by repeated concatenation, and each numeric field gets a leading s616
        /// token. For one element with two points, the order is: version, s616 W, s616 H, s616
        /// type, four s616-prefixed fill channels, four stroke channels, s616 thickness, flag,
        /// flag, s616 2, s616 x1, s616 y1, s616 x2, s616 y2, s616.
        /// </summary>
        public static string ConvertElementToString(System.Collections.ArrayList elementList, System.Drawing.Size size, string xamlVersion)
        {
            string xamlData = System.String.Empty;

            // A null list yields an empty string with no version or size. An empty but non-null
            // list still yields the version and the canvas size.
            if (elementList == null)
            {
                return xamlData;
            }

            // append the version number of this xaml parse.
            xamlData += xamlVersion;
                
            // canvas size
            xamlData += DesignTimeTool.ToolText.s616 + size.Width.ToString();
            xamlData += DesignTimeTool.ToolText.s616 + size.Height.ToString();

            int i;
            NetToolKit.Element element;
            int alpha, red, gren, blue;
            for (i = 0; i < elementList.Count; i++)
            {
                // Each entry must be a NetToolKit.Element, or the cast throws
                // InvalidCastException.
                element = (NetToolKit.Element)elementList[i];

                // type
                xamlData += DesignTimeTool.ToolText.s616 + element.type.ToString();

                // fill Color
                alpha = element.fillColor.A;
                red = element.fillColor.R;
                gren = element.fillColor.G;
                blue = element.fillColor.B;

                xamlData += DesignTimeTool.ToolText.s616 + alpha.ToString();
                xamlData += DesignTimeTool.ToolText.s616 + red.ToString();
                xamlData += DesignTimeTool.ToolText.s616 + gren.ToString();
                xamlData += DesignTimeTool.ToolText.s616 + blue.ToString();

                // stroke color
                alpha = element.stroke.A;
                red = element.stroke.R;
                gren = element.stroke.G;
                blue = element.stroke.B;

                xamlData += DesignTimeTool.ToolText.s616 + alpha.ToString();
                xamlData += DesignTimeTool.ToolText.s616 + red.ToString();
                xamlData += DesignTimeTool.ToolText.s616 + gren.ToString();
                xamlData += DesignTimeTool.ToolText.s616 + blue.ToString();

                // stroke thickness
                xamlData += DesignTimeTool.ToolText.s616 + (element.strokeThickness).ToString();

                // is fill color used
                if (element.IsFillColorUsed)
                {
                    // The flag tokens s608 and s601 are appended with no s616 before them.
                    xamlData += DesignTimeTool.ToolText.s608;
                }
                else
                {
                    xamlData += DesignTimeTool.ToolText.s601;
                }
                // is stroke color used
                if (element.IsStrokeColorUsed)
                {
                    xamlData += DesignTimeTool.ToolText.s608;
                }
                else
                {
                    xamlData += DesignTimeTool.ToolText.s601;
                }

                // points
                xamlData += DesignTimeTool.ToolText.s616 + (element.points.Count).ToString();
                int i2;
                System.Drawing.Point point;
                for (i2 = 0; i2 < element.points.Count; i2++)
                {
                    // Each point must be a boxed System.Drawing.Point, or the unboxing cast
                    // throws.
                    point = (System.Drawing.Point)element.points[i2];
                    xamlData += DesignTimeTool.ToolText.s616 + point.X.ToString();
                    xamlData += DesignTimeTool.ToolText.s616 + point.Y.ToString();
                }

                // element separator
                xamlData += DesignTimeTool.ToolText.s616;

            } // for (i = 0;...

            return xamlData;
        }
    }
}
