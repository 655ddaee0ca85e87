/*
 * Controls how the Windows Forms designer writes and reads code for StandardControl. Both
 * directions first hand off to the serializer registered for StandardControl's base type, then add
 * or look for one extra assignment to DebugInfo. Serialize takes the list from GetDataList,
 * flattens it into a comma-separated string of integers, wraps it in quotes and adds it as a
 * snippet, so the generated code holds a string literal. Deserialize finds that assignment's
 * string and parses it with ConvertStringToElement. The two converters must keep the same field
 * order.
 */
namespace SymbolFactoryDotNet
{
    using System;
    using System.CodeDom;
    using System.Collections;
    using System.ComponentModel.Design.Serialization;
    using System.Drawing;
    using NetToolKit;

    internal class StdControlCodeDomSerializer : CodeDomSerializer
    {
        public StdControlCodeDomSerializer()
        {
        }

        public override object Deserialize(IDesignerSerializationManager manager, object codeObject)
        {
            // The serializer is requested for the base type rather than StandardControl itself, so
            // the base type's serializer builds the usual object and statements.
            CodeDomSerializer base64 = (CodeDomSerializer) manager.GetSerializer(typeof(StandardControl).BaseType, typeof(CodeDomSerializer));
            object obj2 = base64.Deserialize(manager, codeObject);
            CodeStatementCollection statements = (CodeStatementCollection) codeObject;
            string data = "";
            // The scan stops at the first matching assignment. If none is found, data stays empty
            // and the conversion returns null.
            for (int i = 0; i < statements.Count; i++)
            {
                // The types are compared exactly, so subclasses of these CodeDom types are not
                // matched.
                if (statements[i].GetType() == Type.GetType("System.CodeDom.CodeAssignStatement"))
                {
                    CodeAssignStatement statement = (CodeAssignStatement) statements[i];
                    if ((statement.Left.GetType() == Type.GetType("System.CodeDom.CodeFieldReferenceExpression")) && (((CodeFieldReferenceExpression) statement.Left).FieldName == "DebugInfo"))
                    {
                        if (statement.Right.GetType() == Type.GetType("System.CodeDom.CodePrimitiveExpression"))
                        {
                            CodePrimitiveExpression right = (CodePrimitiveExpression) statement.Right;
                            // A primitive whose value is not a string makes this cast throw
                            // InvalidCastException.
                            data = (string) right.Value;
                            break;
                        }
                    }
                }
            }
            ArrayList list = this.ConvertStringToElement(data);
            return obj2;
        }

        public override object Serialize(IDesignerSerializationManager manager, object value)
        {
            CodeDomSerializer base64 = (CodeDomSerializer) manager.GetSerializer(typeof(StandardControl).BaseType, typeof(CodeDomSerializer));
            object obj2 = base64.Serialize(manager, value);
            string str = null;
            // The DebugInfo line is only added when the base serializer returned a statement
            // collection.
            if (obj2 is CodeStatementCollection)
            {
                StandardControl control = (StandardControl) value;
                string str2 = control.Name;
                if (control != null)
                {
                    ArrayList dataList = control.GetDataList("SyrozaOnly");
                    str = this.ConvertElementToString(dataList);
                    if (str == null)
                    {
                        str = "";
                    }
                    // Quotes are added at both ends so the snippet reads as a string literal. The
                    // content is only digits, minus signs and commas, so nothing inside needs
                    // escaping.
                    str = str.Insert(0, "\"");
                    str = str.Insert(str.Length, "\"");
                }
                CodeStatementCollection statements = (CodeStatementCollection) obj2;
                if (statements != null)
                {
                    // The control's name in the generated code comes from the left side of the
                    // first statement, so that statement must be an assignment to a field
                    // reference.
                    CodeAssignStatement statement = (CodeAssignStatement) statements[0];
                    str2 = ((CodeFieldReferenceExpression) statement.Left).FieldName;
                    CodeSnippetExpression expression = new CodeSnippetExpression(str);
                    // The full "this.<name>.DebugInfo" text is used as a raw variable name, so it
                    // is emitted exactly as written.
                    string fieldName = "this." + str2 + ".DebugInfo";
                    CodeAssignStatement statement2 = new CodeAssignStatement(new CodeVariableReferenceExpression(fieldName), expression);
                    statements.Add(statement2);
                }
            }
            return obj2;
        }

        /// <summary>
        /// Each element is written as its type, the fill A,R,G,B, the stroke A,R,G,B, the point
        /// count, then X,Y for each point, followed by a comma. For example, type 2 with opaque red
        /// fill, opaque black stroke and one point (3,4) gives "2,255,255,0,0,255,0,0,0,1,3,4,". A
        /// null or empty list gives "".
        /// </summary>
        private string ConvertElementToString(ArrayList elementList)
        {
            string str = "";
            if (elementList == null)
            {
                return str;
            }
            for (int i = 0; i < elementList.Count; i++)
            {
                int num5;
                int num6;
                int num7;
                int num8;
                Element element = (Element) elementList[i];
                str = str + element.type.ToString();
                Color fillColor = element.fillColor;
                int a = fillColor.A;
                Color color2 = element.fillColor;
                int r = color2.R;
                Color color3 = element.fillColor;
                int g = color3.G;
                Color color4 = element.fillColor;
                int b = color4.B;
                str = str + "," + a.ToString();
                str = str + "," + r.ToString();
                str = str + "," + g.ToString();
                str = str + "," + b.ToString();
                Color stroke = element.stroke;
                num5 = stroke.A;
                Color color6 = element.stroke;
                num6 = color6.R;
                Color color7 = element.stroke;
                num7 = color7.G;
                Color color8 = element.stroke;
                num8 = color8.B;
                str = str + "," + num5.ToString();
                str = str + "," + num6.ToString();
                str = str + "," + num7.ToString();
                str = str + "," + num8.ToString();
                str = str + "," + element.points.Count;
                for (int j = 0; j < element.points.Count; j++)
                {
                    Point point = (Point) element.points[j];
                    int x = point.X;
                    int y = point.Y;
                    str = str + "," + x.ToString();
                    str = str + "," + y.ToString();
                }
                // Because of this trailing comma, Split in ConvertStringToElement produces an
                // empty last entry, which its loop bound of Length - 1 skips.
                str = str + ",";
            }
            return str;
        }

        /// <summary>
        /// Reverses ConvertElementToString. Null or empty input returns null instead of an empty
        /// list.
        /// </summary>
        private ArrayList ConvertStringToElement(string data)
        {
            if ((data != null) && (data != ""))
            {
                // TrimStart and TrimEnd with a character array remove every leading or trailing
                // quote, not just one.
                if (data.StartsWith("\""))
                {
                    data = data.TrimStart("\"".ToCharArray());
                }
                if (data.EndsWith("\""))
                {
                    data = data.TrimEnd("\"".ToCharArray());
                }
                // For the example "2,255,255,0,0,255,0,0,0,1,3,4," Split gives 13 entries with the
                // last one empty. The loop runs while i < 12, reads 12 values in one pass, and
                // ends at i = 12.
                string[] strArray = data.Split(",".ToCharArray());
                ArrayList list = new ArrayList();
                if (strArray != null)
                {
                    // The index only advances inside the body. Each pass uses 10 entries plus two
                    // for each point. A wrong point count or a non-numeric entry makes Convert
                    // throw FormatException or runs past the array.
                    for (int i = 0; i < (strArray.Length - 1); )
                    {
                        Element element = new Element {
                            type = Convert.ToInt32(strArray[i++], 10)
                        };
                        int a = Convert.ToInt32(strArray[i++], 10);
                        int r = Convert.ToInt32(strArray[i++], 10);
                        int g = Convert.ToInt32(strArray[i++], 10);
                        int b = Convert.ToInt32(strArray[i++], 10);
                        // Color.FromArgb throws ArgumentException if any component is outside 0 to
                        // 255.
                        element.fillColor = Color.FromArgb(a, r, g, b);
                        a = Convert.ToInt32(strArray[i++], 10);
                        r = Convert.ToInt32(strArray[i++], 10);
                        g = Convert.ToInt32(strArray[i++], 10);
                        b = Convert.ToInt32(strArray[i++], 10);
                        element.stroke = Color.FromArgb(a, r, g, b);
                        int num5 = Convert.ToInt32(strArray[i++], 10);
                        element.points = new ArrayList(num5);
                        for (int j = 0; j < num5; j++)
                        {
                            int x = Convert.ToInt32(strArray[i++], 10);
                            int y = Convert.ToInt32(strArray[i++], 10);
                            Point point = new Point(x, y);
                            element.points.Add(point);
                        }
                        list.Add(element);
                    }
                }
                return list;
            }
            return null;
        }
    }
}
