/*
 * Holds the display settings for a dispensing group's main model and needle model and stores them
 * as indented JSON, one file per group. ParameterType keeps a file path, colour name, position and
 * rotation centre for each model, plus four JsonIgnore update flags that stay out of the file.
 * Read loads the group's file into DisEdit.Parameter, or writes defaults when the file is absent.
 * Write saves DisEdit.Parameter to the same path, which both build from DisEdit.Dis.GroupIndex.
 */
using PLC.Viewport.Main;

namespace IxroNix.Dispensing.Main
{
    public class DisParameter
    {
        public struct ParameterType
        {
            // 主模型檔案路徑
            private string _ModelFilePath;
            public string ModelFilePath { readonly get { return _ModelFilePath; } set { _ModelFilePath = value; } }

            // 主模型顏色
            private string _ModelColor;
            public string ModelColor { readonly get { return _ModelColor; } set { _ModelColor = value; } }

            // 主模型位置
            private Point6D _ModelPosition;
            public Point6D ModelPosition { readonly get { return _ModelPosition; } set { _ModelPosition = value; } }

            // 主模型旋轉中心
            private Point6D _ModelRotationCenter;
            public Point6D ModelRotationCenter { readonly get { return _ModelRotationCenter; } set { _ModelRotationCenter = value; } }

            // 針頭模型檔案路徑
            private string _NeedleModelFilePath;
            public string NeedleModelFilePath { readonly get { return _NeedleModelFilePath; } set { _NeedleModelFilePath = value; } }

            // 針頭模型顏色
            private string _NeedleModelColor;
            public string NeedleModelColor { readonly get { return _NeedleModelColor; } set { _NeedleModelColor = value; } }

            // 針頭模型位置
            private Point6D _NeedleModelPosition;
            public Point6D NeedleModelPosition { readonly get { return _NeedleModelPosition; } set { _NeedleModelPosition = value; } }

            // 針頭模型旋轉中心
            private Point6D _NeedleModelRotationCenter;
            public Point6D NeedleModelRotationCenter { readonly get { return _NeedleModelRotationCenter; } set { _NeedleModelRotationCenter = value; } }

            // 主模型是否更新
            private bool _IsModelUpdate;
            [System.Text.Json.Serialization.JsonIgnore]
            public bool IsModelUpdate { readonly get { return _IsModelUpdate; } set { _IsModelUpdate = value; } }

            // 主模型顏色是否更新
            private bool _IsModelColorUpdate;
            [System.Text.Json.Serialization.JsonIgnore]
            public bool IsModelColorUpdate { readonly get { return _IsModelColorUpdate; } set { _IsModelColorUpdate = value; } }

            // 針頭模型是否更新
            private bool _IsNeedleModelUpdate;
            [System.Text.Json.Serialization.JsonIgnore]
            public bool IsNeedleModelUpdate { readonly get { return _IsNeedleModelUpdate; } set { _IsNeedleModelUpdate = value; } }

            // 針頭模型顏色是否更新
            private bool _IsNeedleModelColorUpdate;
            [System.Text.Json.Serialization.JsonIgnore]
            public bool IsNeedleModelColorUpdate { readonly get { return _IsNeedleModelColorUpdate; } set { _IsNeedleModelColorUpdate = value; } }

            /// <summary>
            /// Runs for new ParameterType(); default(ParameterType) skips it and leaves the colours
            /// null and the flags false.
            /// </summary>
            public ParameterType()
            {
                ModelFilePath = null;
                // Colours are kept as material names, here the name of HelixToolkit's Silver
                // diffuse material, not as colour values.
                ModelColor = HelixToolkit.Wpf.SharpDX.DiffuseMaterials.Silver.Name;
                ModelPosition = new Point6D();
                ModelRotationCenter = new Point6D();
                
                NeedleModelFilePath = null;
                NeedleModelColor = HelixToolkit.Wpf.SharpDX.DiffuseMaterials.Silver.Name;
                NeedleModelPosition = new Point6D();
                NeedleModelRotationCenter = new Point6D();

                // All four flags start true, so a newly built instance reports both models and
                // both colours as pending updates.
                IsModelUpdate = true;
                IsNeedleModelUpdate = true;
                IsModelColorUpdate = true;
                IsNeedleModelColorUpdate = true;
            }

            /// <summary>
            /// Loads the group's file, or when none exists creates defaults and writes them so
            /// later reads find a file (creating the Dispensing folder if needed).
            /// </summary>
            public static void Read(Dis.DisEdit DisEdit)
            {
                // For GroupIndex 2 this gives AppDataPath\Dispensing\DisParameter_Group2.json;
                // Write builds the identical string, so the two formats must stay in step.
                var path = string.Format(@"{0}\Dispensing\DisParameter_Group{1}.json", IxroNix.Control.Main.Base.AppDataPath, DisEdit.Dis.GroupIndex);
                if (System.IO.File.Exists(path))
                {
                    var jsonRead = System.IO.File.ReadAllText(path);
                    // Replaces the whole struct with the file's values; the JsonIgnore flags are
                    // never taken from the file.
                    DisEdit.Parameter = System.Text.Json.JsonSerializer.Deserialize<DisParameter.ParameterType>(jsonRead);
                }
                else
                {
                    var options = new System.Text.Json.JsonSerializerOptions { WriteIndented = true };
                    // CreateDirectory does nothing when the Dispensing folder already exists.
                    System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
                    DisEdit.Parameter = new DisParameter.ParameterType();
                    var jsonString = System.Text.Json.JsonSerializer.Serialize(DisEdit.Parameter, options);
                    System.IO.File.WriteAllText(path, jsonString);
                }
            }

            /// <summary>
            /// Overwrites the group's file but does not create the Dispensing folder, so it depends
            /// on the folder already existing, as Read's default branch ensures.
            /// </summary>
            public static void Write(Dis.DisEdit DisEdit)
            {
                var path = string.Format(@"{0}\Dispensing\DisParameter_Group{1}.json", IxroNix.Control.Main.Base.AppDataPath, DisEdit.Dis.GroupIndex);
                var options = new System.Text.Json.JsonSerializerOptions { WriteIndented = true };
                var jsonString = System.Text.Json.JsonSerializer.Serialize(DisEdit.Parameter, options);
                System.IO.File.WriteAllText(path, jsonString);
            }
        }
    }
}
