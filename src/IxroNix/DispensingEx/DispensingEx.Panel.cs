using IxroNix.Data.Main;
using IxroNix.YKM;

namespace IxroNix.DispensingEx
{
    using PLC = IxroNix.Data.PLC;

    /// <summary>
    /// 工站在 PLC 中的位与寄存器：操作面板 DisControl 与设置页 DisSet 按地址绑定到它们。
    /// 地址按组号分块（YK_Controler.AddrWX/AddrHR/AddrDT）：请求位在 WX、反馈位在 WY 的同一地址，
    /// 启用类保持位在 WHR；数值在 DT，L/D 为实数（两个字），S/U 为单字。
    /// </summary>
    public partial class DispensingEx
    {
        int G => (int)GroupIndex;

        /// <summary>请求位（WX）与反馈位（WY）：第 n 位。</summary>
        BoolClass X(int n) => new BoolClass(PLC.WXBase, YK_Controler.AddrWX(G) + n / 16 + n % 16 / 100.0);
        /// <summary>
        /// Feedback uses the WX address function on purpose, because the feedback bit sits at the
        /// same address in WY.
        /// </summary>
        BoolClass Y(int n) => new BoolClass(PLC.WYBase, YK_Controler.AddrWX(G) + n / 16 + n % 16 / 100.0);
        /// <summary>
        /// Here n is used directly as the bit of the first word, so n must stay below 16.
        /// </summary>
        BoolClass HR(int n) => new BoolClass(PLC.WHRBase, YK_Controler.AddrHR(G) + n / 100.0);
        /// <summary>数据寄存器：实数（两个字）与单字。</summary>
        DoubleClass L(int n, int decimals = 3) => new DoubleClass(PLC.DTBase, PLC.DT_Type.REAL, (ushort)(YK_Controler.AddrDT(G) + n), decimals);
        /// <summary>
        /// An INT is one word, so consecutive values are spaced 1 apart.
        /// </summary>
        DoubleClass S(int n, int decimals) => new DoubleClass(PLC.DTBase, PLC.DT_Type.INT, (ushort)(YK_Controler.AddrDT(G) + n), decimals);

        /// <summary>
        /// Every read builds new BoolClass/DoubleClass objects. Callers should not rely on getting
        /// the same instance back.
        /// </summary>
        public BoolClass Z轴等待X => X(0);
        public BoolClass Z轴等待Y => Y(0);
        public BoolClass Z轴点胶X => X(1);
        public BoolClass Z轴点胶Y => Y(1);
        /// <summary>[平台][序号]</summary>
        public BoolClass[][] 基准X => new[] { new[] { X(2), X(3) }, new[] { X(4), X(5) } };
        public BoolClass[][] 基准Y => new[] { new[] { Y(2), Y(3) }, new[] { Y(4), Y(5) } };
        public BoolClass[] 检测X => new[] { X(6), X(7) };
        public BoolClass[] 检测Y => new[] { Y(6), Y(7) };
        public BoolClass 擦胶气缸X => X(8);
        public BoolClass 擦胶气缸Y => Y(8);
        public BoolClass 擦胶电机X => X(9);
        public BoolClass 擦胶电机Y => Y(9);
        public BoolClass 擦胶位置X => X(10);
        public BoolClass 擦胶位置Y => Y(10);
        public BoolClass 排胶位置X => X(11);
        public BoolClass 排胶位置Y => Y(11);
        public BoolClass 喷液X => X(12);
        public BoolClass 喷液Y => Y(12);
        public BoolClass 擦胶X => X(13);
        public BoolClass 胶阀X => X(14);
        public BoolClass 胶阀Y => Y(14);
        public BoolClass 路径测试X => X(15);
        /// <summary>以下按平台 A、B。</summary>
        public BoolClass[] 固化升降X => new[] { X(16), X(17) };
        public BoolClass[] 固化升降Y => new[] { Y(16), Y(17) };
        public BoolClass[] 固化位置X => new[] { X(18), X(19) };
        public BoolClass[] 固化位置Y => new[] { Y(18), Y(19) };
        public BoolClass[] UVX => new[] { X(20), X(21) };
        public BoolClass[] UVY => new[] { Y(20), Y(21) };
        public BoolClass[] 取料位置X => new[] { X(22), X(23) };
        public BoolClass[] 取料位置Y => new[] { Y(22), Y(23) };
        public BoolClass[] 放料位置X => new[] { X(24), X(25) };
        public BoolClass[] 放料位置Y => new[] { Y(24), Y(25) };
        public BoolClass[] 平台升降X => new[] { X(26), X(27) };
        public BoolClass[] 平台升降Y => new[] { Y(26), Y(27) };
        public BoolClass[][] 平台真空X => new[] { new[] { X(28), X(29) }, new[] { X(30), X(31) } };
        public BoolClass[][] 平台真空Y => new[] { new[] { Y(28), Y(29) }, new[] { Y(30), Y(31) } };
        public BoolClass[] FOF检测X => new[] { X(32), X(33) };
        public BoolClass[] FOF检测Y => new[] { Y(32), Y(33) };
        public BoolClass[] 校准X => new[] { X(34), X(35) };

        public BoolClass[] 单元启用HR => new[] { HR(0), HR(1) };
        public BoolClass 出胶有效HR => HR(2);
        public BoolClass 固化启用HR => HR(3);
        public BoolClass FOF启用HR => HR(4);
        public BoolClass Jog操作模式HR => HR(5);

        /// <summary>
        /// Each platform's X, Y, Z block is contiguous: platform 0 uses 0 to 5 and platform 1 uses
        /// 6 to 11.
        /// </summary>
        public DoubleClass[] L基准X => new[] { L(0), L(6) };
        public DoubleClass[] L基准Y => new[] { L(2), L(8) };
        public DoubleClass[] L基准Z => new[] { L(4), L(10) };
        public DoubleClass[] L基准相对X => new[] { L(12), L(18) };
        public DoubleClass[] L基准相对Y => new[] { L(14), L(20) };
        public DoubleClass[] L基准相对Z => new[] { L(16), L(22) };
        public DoubleClass[] L取料位置 => new[] { L(24), L(26) };
        public DoubleClass[] L放料位置 => new[] { L(28), L(30) };
        public DoubleClass[] L固化位置 => new[] { L(32), L(34) };
        public DoubleClass LZ等待位置 => L(36);
        public DoubleClass LZ相机位置 => L(38);
        public DoubleClass LZ点胶位置 => L(40);
        public DoubleClass L擦胶X => L(44);
        public DoubleClass L擦胶Z => L(46);
        public DoubleClass L排胶X => L(48);
        public DoubleClass L排胶Z => L(50);
        public DoubleClass L间距 => L(52);
        /// <summary>X、Y、Z、A、B、C 六个实数依次相连。</summary>
        public DoubleClass L坐标系偏移 => L(54);
        /// <summary>X、Y、Z 三个实数依次相连。</summary>
        public DoubleClass L坐标系A轴坐标 => L(66);
        public DoubleClass L坐标系C轴坐标 => L(72);
        /// <summary>轴组当前位置与速度（扫描时由 YK_Controler 写入）。</summary>
        public DoubleClass LGroupShowX => L(YK_Controler.GroupShowDT);
        public DoubleClass LGroupShowY => L(YK_Controler.GroupShowDT + 2);
        public DoubleClass LGroupShowZ => L(YK_Controler.GroupShowDT + 4);
        public DoubleClass LGroupShowA => L(YK_Controler.GroupShowDT + 6);
        public DoubleClass LGroupShowB => L(YK_Controler.GroupShowDT + 8);
        public DoubleClass LGroupShowC => L(YK_Controler.GroupShowDT + 10);
        public DoubleClass LGroupShowVel => L(YK_Controler.GroupShowDT + 12);
        /// <summary>
        /// The second argument is the number of display decimals.
        /// </summary>
        public DoubleClass L无尘布Show => L(92, 2);
        public DoubleClass L点胶压力Show => L(94);
        public DoubleClass D点胶压力 => L(96);
        public DoubleClass D灌胶压力 => L(98);
        public DoubleClass D拍照延时 => L(100, 0);
        public DoubleClass D固化时间 => L(102, 1);
        public DoubleClass D擦胶次数 => L(104, 0);
        public DoubleClass D擦胶距离 => L(106);
        public DoubleClass D擦胶间隔 => L(108, 0);
        public DoubleClass D卷带计数 => L(110, 0);
        public DoubleClass D卷带距离 => L(112);
        public DoubleClass D提醒距离 => L(114, 0);
        public DoubleClass D排胶时间 => L(116, 2);
        public DoubleClass D校准吐胶 => L(118, 2);
        public DoubleClass D喷液时间 => L(120, 2);
        public DoubleClass D喷液间隔 => L(122, 0);
        public DoubleClass D点胶计数Show => L(124, 0);
        public DoubleClass D点胶计时Show => L(126, 1);
        public DoubleClass D平台计时Show => L(128, 1);
        /// <summary>
        /// From here on the values are single words: 130, 131, and then the vectors.
        /// </summary>
        public DoubleClass U间隔 => S(130, 0);
        public DoubleClass UAxisA => S(131, 1);
        /// <summary>X、Y、Z 三个单字依次相连（4 位小数）。</summary>
        public DoubleClass S坐标系X轴向量 => S(132, 4);
        public DoubleClass S坐标系Y轴向量 => S(135, 4);
        public DoubleClass S坐标系Z轴向量 => S(138, 4);
        public DoubleClass S坐标系A轴向量 => S(141, 4);
        public DoubleClass S坐标系C轴向量 => S(144, 4);
    }
}
