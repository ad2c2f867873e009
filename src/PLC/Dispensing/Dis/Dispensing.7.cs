/*
 * Sets up, one time, the static state shared by every Dispensing object: a Dis_db instance, an
 * empty list of Dispensing objects, default compare and PWM enum values, a mutex, and several
 * groups of display strings. Each group is five parallel string arrays: a default set (Japanese
 * text here), then English, Japanese, Korean and Vietnamese text. Each group is handed to a
 * Messages object in that fixed order. All of it runs inside the static constructor, so the
 * runtime completes it before the type is first used, and no caller has to invoke it. Within a
 * group, the arrays keep the same length and item order, so a given position names the same item
 * in every language.
 */
using PLC.Control.Main.Language;
using PLC.Dispensing.Main;
using System;
using System.Collections.Generic;
using System.Threading;
using YKCat2;
using System.Runtime.CompilerServices;

namespace PLC.Dispensing.Dis
{
    /// <summary>カンタン名人ディスペンサー DLL</summary>
    public partial class Dispensing : PLC.DispensingEx.DispensingEx
    {

        /// <summary>
        /// Static constructor: the runtime runs it once, before the first instance is created or
        /// any static member is read, and it cannot be called directly. If anything here throws,
        /// the type stays unusable for the rest of the process, because every later access rethrows
        /// a TypeInitializationException. Assignments without a qualifier compile here only because
        /// these members are static, so each value below is shared by all instances.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static Dispensing()
        {
            // === 静的フィールドの初期化 ===
            Dis_db = new Dis_db("", 1); // Dis_dbインスタンスを作成
            // The list starts empty and nothing in this constructor adds to it. Being static, this
            // single list is shared by every Dispensing object, so code that fills it affects all
            // of them.
            Dis = new List<Dispensing>(); // Dispensingリストを作成
            // Default compare type, set once here. Every instance sees this value until some code
            // assigns a different one.
            CmpType = YKE_AXIS_COMPARE_TYPE.YKD_X;
            // Default group PWM mode from the same library. Like CmpType, it is one shared value
            // and not one per instance.
            PwmType = YKE_GROUP_PWM_MODE.YKD_GP_PWM_Y;

            // 基準点探索キャンセル用相互部外排他インスタンス
            RefSearchCancelMutex = new Mutex();

            // メッセージの言語設定
            ArrayModeStr = new string[] { "単独動作", "複数動作" };
            // English labels for the two modes. Position 0 is the single-unit mode and position 1
            // is the multi mode, the same order as the default array above, so one index picks the
            // matching label in each language.
            ArrayModeStrE = new string[] { "UnitMode", "MultiMode" };
            // The Japanese text is identical to the default array, so for this group either set
            // produces the same labels.
            ArrayModeStrJ = new string[] { "単独動作", "複数動作" };
            // The Korean labels keep the same two positions: 0 for single and 1 for multiple.
            ArrayModeStrK = new string[] { "단독동작", "복수동작" };
            // The Vietnamese labels also hold exactly two entries. A mode value of 2 or more would
            // have no label in any of the five arrays.
            ArrayModeStrV = new string[] { "ĐỘNG DUY NHẤT", "ĐỘNG NHIỀU KẾ HOẠCH" };
            // This is built only after all five arrays are assigned. If it were moved above them,
            // it would receive null references, because unassigned static fields default to null.
            // The argument order is default, English, Japanese, Korean, Vietnamese, and every
            // Messages call in this constructor repeats that order.
            ArrayModeMessages = new Messages(
                ArrayModeStr,
                ArrayModeStrE,
                ArrayModeStrJ,
                ArrayModeStrK,
                ArrayModeStrV);

            // Two data-initialization labels: position 0 means initialization finished and
            // position 1 means empty.
            DataInitStr = new string[] { "データ初期化完了", "エンプティ" };
            // The English pair uses short tokens but keeps the same two positions as the default
            // array.
            DataInitStrE = new string[] { "Init_OK", "Empty" };
            // Unlike the mode labels, the Japanese set differs from the default at position 1.
            // Swapping the default and Japanese arrays would change what users see for the empty
            // state.
            DataInitStrJ = new string[] { "データ初期化完了", "すかす" };
            // The Korean pair keeps position 0 for completion and position 1 for empty.
            DataInitStrK = new string[] { "데이터 초기화 완료", "비움" };
            // The Vietnamese pair keeps the same order. Any third state added to the group needs
            // an entry in all five arrays.
            DataInitStrV = new string[] { "Khởi tạo dữ liệu hoàn thành", "Trống rỗng" };
            // This is created after all five DataInit arrays exist, for the same null-avoidance
            // reason as ArrayModeMessages.
            DataInitMessages = new Messages(
                DataInitStr,
                DataInitStrE,
                DataInitStrJ,
                DataInitStrK,
                DataInitStrV);

            //CmdMessages コマンドのメッセージ
            CmdStr = new string[]
            {
                "データ初期化完了",                            //My(8)      INIT
                "搬送位置移動",                                //My(9)      LDULD
                "動作位置移動",                                //My(10)     POS
                "ライン始点移動",                              //My(11)     LN3PS
                "ライン終点移動",                              //My(12)     LN3PE
                "終了",                                        //My(13)     EXT
                "デバイス遅延",                                //My(14)     TMW
                "指定コマンド終了待ち",                        //My(15)     TFW
                "原点復帰",                                    //My(17)     ORG
                "点描画動作",                                  //My(18)     PNT
                "ライン描画動作",                              //My(19)     LIN
                "円弧描画動作",                                //My(20)     CIR
                "弧指定描画動作",                              //My(21)     ARC
                "連続円弧描画動作",                            //My(22)     SPL
                "指定点Pulse出力",                             //file(33)    PLS
                "空運転",                                      //作動開始(34)     DMY
                "指定軸Yポジション移動",                       //My(35)     Y
                "指定軸Xポジション移動",                       //My(36)     X
                "指定軸Zポジション移動",                       //My(37)     Z
                "点描画動作(三路弁用)",                        //My(38)     3PNT
                "点描画動作(2軸手動描画元弁用)",               //My(39)     PNTS
                "点描画動作(2軸手動描画先弁用)",               //My(40)     PNTA
                "点描画動作(Timer付2軸手動描画元弁用)",        //My(41)     PNTS2
                "点描画動作(Timer付2軸手動描画先弁用)",        //My(42)     PNTA2
                "指定座標出力",                                //作動開始(43)     OUT
                "指定座標入力",                                //作動開始(44)     INP
                "アナログ値入力",                              //作動開始(45)     AIN
                "アナログ値出力",                              //作動開始(46)     AOUT
                "点描画動作(P.C.同期用)",                      //My(47)     PNTPC
                "指定座標範囲入力",                            //作動開始(48)     INPS
                "任意座標移動",                                //My(51)     POSA
                "任意信号入力ポート",                          //My(52)     INA
                "任意信号出力ポート",                          //My(53)     OUTA
                "タイマー値参照",                              //My(54)     TMR
                "与圧取得",                                    //My(55)     AIR1
                "ラベル戻し",                                  //My(56)     ROLLBACK
                "指定座標ディレイあり入力",                    //作動開始(58)     INPD
            };

            // English command names, 37 entries, in the same order as CmdStr. An index into these
            // arrays is a position, not the number shown in the trailing comments. Those numbers
            // skip values such as 16, 23 to 32, 49, 50 and 57. So position 0 holds the entry
            // tagged 8 (INIT), position 8 holds the one tagged 17 (ORG), and position 36 holds the
            // one tagged 58 (INPD).
            CmdStrE = new string[]
            {
                "Init_OK",                                                //My(8)      INIT
                "LDULD_POSI",                                             //My(9)      LDULD
                "POSI",                                                   //My(10)     POS
                "LIN_START",                                              //My(11)     LN3PS
                "LIN_END",                                                //My(12)     LN3PE
                "EXIT",                                                   //My(13)     EXT
                "DEVICE_DELAY",                                           //My(14)     TMW
                "WAIT",                                                   //My(15)     TFW
                "ORIGIN",                                                 //My(17)     ORG
                "POINT",                                                  //My(18)     PNT
                "LINE",                                                   //My(19)     LIN
                "CIRCLE",                                                 //My(20)     CIR
                "SPECIAL_CIRCLE(ARC)",                                    //My(21)     ARC
                "SPLINE",                                                 //My(22)     SPL
                "POINT_PULSE_OUTPUT",                                     //My(33)     PLS
                "DUMMY_OPERATION",                                        //My(34)     DMY
                "Y_AXIS_POSITION",                                        //My(35)     Y
                "X_AXIS_POSITION",                                        //My(36)     X
                "Z_AXIS_POSITION",                                        //My(37)     Z
                "THREE-WAY_VALVE_POINT",                                  //My(38)     3PNT
                "2-AXIS_MANUAL_DRAWING_SOURCE_VALVE_POINT",               //My(39)     PNTS
                "2-AXIS_MANUAL_DRAWING_DESTINATION_VALVE_POINT",          //My(40)     PNTA
                "PNTS_TIMER",                                             //My(41)     PNTS2
                "PNTA_TIMER",                                             //My(42)     PNTA2
                "COORDINATE_OUTPUT",                                      //My(43)     OUT
                "COORDINATE_INPUT",                                       //My(44)     INP
                "AI_INPUT",                                               //My(45)     AIN
                "AO_OUTPUT",                                              //My(46)     AOUT
                "POINT_PC",                                               //My(47)     PNTPC
                "COORDINATE_RANGE_INPUT",                                 //My(48)     INPS
                "ARBITRARY_COORDINATE_POSITION",                          //My(51)     POSA
                "INA",                                                    //My(52)     INA
                "OUTA",                                                   //My(53)     OUTA
                "TIMER_VALUE",                                            //My(54)     TMR
                "AIR1",                                                   //My(55)     AIR1
                "LABEL_RETURN",                                           //My(56)     ROLLBACK
                "COORDINATE_DELAY_INPUT",                                 //My(58)     INPD
            };

            // Japanese command names, again 37 entries in the same order. Several of them differ
            // from the default array, for example position 6 (TMW) and position 8 (ORG), so the
            // default and Japanese sets are not copies of each other.
            CmdStrJ = new string[]
            {
                "データ初期化完了",                                               //My(8)      INIT
                "搬送位置移動",                                                   //My(9)      LDULD
                "動作位置移動",                                                   //My(10)     POS
                "ライン始点移動",                                                 //My(11)     LN3PS
                "ライン終点移動",                                                 //My(12)     LN3PE
                "終了",                                                           //My(13)     EXT
                "タイマー",                                                       //My(14)     TMW
                "タイマー待ち",                                                   //My(15)     TFW
                "原点移動",                                                       //My(17)     ORG
                "点打ち動作",                                                     //My(18)     PNT
                "ライン動作",                                                     //My(19)     LIN
                "円動作",                                                         //My(20)     CIR
                "円弧動作",                                                       //My(21)     ARC
                "スプライン動作",                                                 //My(22)     SPL
                "点打ち[Pulse出力]動作",                                          //My(33)     PLS
                "空動作",                                                         //My(34)     DMY
                "Y軸位置決め動作",                                                //My(35)     Y
                "X軸位置決め動作",                                                //My(36)     X
                "Z軸位置決め動作",                                                //My(37)     Z
                "点打ち[三方弁]動作",                                             //My(38)     3PNT
                "点打ち[手塗出し用原画反映弁]動作",                               //My(39)     PNTS
                "点打ち[手塗出し用反映先弁]動作",                                 //My(40)     PNTA
                "点打ち[手塗出し用原画反映弁Timer付]動作",                        //My(41)     PNTS2
                "点打ち[手塗出し用反映先弁Timer付]動作",                          //My(42)     PNTA2
                "座標情報出力",                                                   //My(43)     OUT
                "座標情報入力",                                                   //My(44)     INP
                "AD入力",                                                         //My(45)     AIN
                "DA出力",                                                         //My(46)     AOUT
                "点打ち[P.C.同期用]動作",                                         //My(47)     PNTPC
                "座標情報範囲入力",                                               //My(48)     INPS
                "任意座標移動",                                                   //My(51)     POSA
                "IO読み込み",                                                     //My(52)     INA
                "IO出力",                                                         //My(53)     OUTA
                "タイマー値参照",                                                 //My(54)     TMR
                "与圧取得",                                                       //My(55)     AIR1
                "ラベルタグ戻し位置",                                             //My(56)     ROLLBACK
                "座標ディレイあり",                                               //My(58)     INPD
            };

            // Korean command names follow the same 37-position order. A mismatch in count or order
            // between languages would show the wrong command text only for users of that language,
            // because the arrays are picked per language.
            CmdStrK = new string[]
            {
                "데이터 초기화 완료",                               //My(8)      INIT
                "반송위치 이동",                                    //My(9)      LDULD
                "위치이동",                                         //My(10)     POS
                "시작점",                                           //My(11)     LN3PS
                "끝점",                                             //My(12)     LN3PE
                "종료",                                             //My(13)     EXT
                "딜레이",                                           //My(14)     TMW
                "지정커멘드종료대기",                               //My(15)     TFW
                "원점복귀",                                         //My(17)     ORG
                "점도포",                                           //My(18)     PNT
                "라인도포",                                         //My(19)     LIN
                "원도포",                                           //My(20)     CIR
                "현도포",                                           //My(21)     ARC
                "연속원도포",                                       //My(22)     SPL
                "조작",                                             //My(33)     PLS
                "공회전",                                           //My(34)     DMY
                "Ｙ축",                                             //My(35)     Y
                "Ｘ축",                                             //My(36)     X
                "Ｚ축",                                             //My(37)     Z
                "점도포(삼방향밸브용)",                             //My(38)     3PNT
                "점도포(2축수동 덧칠 원본 변경용)",                 //My(39)     PNTS
                "점도포(2축수동 덧칠 밸브 변경용)",                 //My(40)     PNTA
                "원본타이머 / 덧칠 변경용)",                        //My(41)     PNTS2
                "변경 밸브 타이머 2축 수동 덧칠 )",                 //My(42)     PNTA2
                "지정좌표출력",                                     //My(43)     OUT
                "지정좌표입력",                                     //My(44)     INP
                "아날로그값입력",                                   //My(45)     AIN
                "아날로그값출력",                                   //My(46)     AOUT
                "점도포(PC동기용)",                                 //My(47)     PNTPC
                "지정좌표범위입력",                                 //My(48)     INPS
                "임의좌표 이동",                                    //My(51)     POSA
                "임의신호입력포트",                                 //My(52)     INA
                "임의신호 출력포트",                                //My(53)     OUTA
                "타이머값 참조",                                    //My(54)     TMR
                "가압획득",                                         //My(55)     AIR1
                "라벨 되돌리기",                                    //My(56)     ROLLBACK
                "지졍좌표 딜레이 입력",                             //My(58)     INPD
            };

            // Vietnamese command names, the last of the five parallel arrays. Adding a command
            // means inserting its text at the same position in CmdStr, CmdStrE, CmdStrJ, CmdStrK
            // and this array. Otherwise every later position shifts in one language only.
            CmdStrV = new string[]
            {
                "Khởi tạo dữ liệu hoàn thành",                            //My(8)      INIT
                "Dịch chuyển vị trí tải dỡ",                             //My(9)      LDULD
                "Dịch chuyển vị trí",                                    //My(10)     POS
                "Điểm đầu dòng",                                         //My(11)     LN3PS
                "Điểm cuối dòng",                                        //My(12)     LN3PE
                "Kết thúc",                                               //My(13)     EXT
                "Chờ thiết bị",                                          //My(14)     TMW
                "Chờ lệnh chỉ định",                                     //My(15)     TFW
                "Quay về điểm gốc",                                      //My(17)     ORG
                "Thao tác vẽ điểm",                                      //My(18)     PNT
                "Thao tác vẽ đường",                                     //My(19)     LIN
                "Thao tác vẽ hình tròn",                                 //My(20)     CIR
                "Thao tác vẽ cung tròn",                                 //My(21)     ARC
                "Thao tác vẽ đường cong liên tục",                       //My(22)     SPL
                "Xuất tín hiệu Pulse",                                   //My(33)     PLS
                "Chạy không tải",                                        //My(34)     DMY
                "Trục Y vị trí",                                         //My(35)     Y
                "Trục X vị trí",                                         //My(36)     X
                "Trục Z vị trí",                                         //My(37)     Z
                "Van điểm 3 chiều",                                      //My(38)     3PNT
                "Van gốc vẽ tay 2 trục",                                 //My(39)     PNTS
                "Van đích vẽ tay 2 trục",                                //My(40)     PNTA
                "Van gốc chờ timer / vẽ tay 2 trục",                     //My(41)     PNTS2
                "Van đích chờ timer / vẽ tay 2 trục",                    //My(42)     PNTA2
                "Xuất tọa độ",                                           //My(43)     OUT
                "Nhập tọa độ",                                           //My(44)     INP
                "Nhập giá trị analog",                                   //My(45)     AIN
                "Xuất giá trị analog",                                   //My(46)     AOUT
                "Thao tác vẽ tương thích PC",                            //My(47)     PNTPC
                "Nhập phạm vi tọa độ",                                   //My(48)     INPS
                "Dịch chuyển tọa độ tùy chọn",                           //My(51)     POSA
                "Cổng đọc IO",                                           //My(52)     INA
                "Cổng xuất IO",                                          //My(53)     OUTA
                "Tham chiếu giá trị timer",                              //My(54)     TMR
                "Lấy áp lực đẩy",                                        //My(55)     AIR1
                "Return label",                                           //My(56)     ROLLBACK
                "Nhập tọa độ delay",                                     //My(58)     INPD
            };
            // Groups the five 37-entry command arrays into one Messages object, in the fixed
            // default, English, Japanese, Korean, Vietnamese order. It is built only once all five
            // are assigned.
            CmdMessages = new Messages(
                CmdStr,
                CmdStrE,
                CmdStrJ,
                CmdStrK,
                CmdStrV);

            //BacktrackTypeStr
            BacktrackTypeStr = new string[]
            {
                "数値音",
                "ブザー",
                "ブザー(長)",
                "2000ms点滅",
                "2000ms点滅(長)"
            };

            // Five English labels for the notification types, in the same order as
            // BacktrackTypeStr. Position 0 is the numbering sound, positions 1 and 2 are the
            // buzzer and long buzzer, and positions 3 and 4 are the 2000 ms flashing and its long
            // form.
            BacktrackTypeStrE = new string[]
            {
                "NumberingSound",
                "Buzzer",
                "Buzzer.Long",
                "2000ms_Flashing",
                "2000ms_Flashing.Long"
            };

            // The Japanese text matches the default array entry for entry, so both sets show
            // identical labels.
            BacktrackTypeStrJ = new string[]
            {
                "数値音",
                "ブザー",
                "ブザー(長)",
                "2000ms点滅",
                "2000ms点滅(長)"
            };

            // The Korean labels keep the same five positions, with the long variants at positions
            // 2 and 4.
            BacktrackTypeStrK = new string[]
            {
                "수치음",
                "부저",
                "부저 (긴 삑)",
                "2000ms(점멸)",
                "2000ms(점멸) 길다"
            };

            // The Vietnamese labels also hold exactly five entries. A type value of 5 or more has
            // no label in any language.
            BacktrackTypeStrV = new string[]
            {
                "Âm số",
                "Tiếng chuông cửa",
                "Tiếng chuông cửa (dài)",
                "2000ms nhấp nháy",
                "2000ms (dài) nhấp nháy"
            };

            // Combines the five notification-type arrays, following the same argument order and
            // the same build-after-assignment rule as the other Messages objects.
            BacktrackMessages = new Messages(
                BacktrackTypeStr,
                BacktrackTypeStrE,
                BacktrackTypeStrJ,
                BacktrackTypeStrK,
                BacktrackTypeStrV);

            //CmpareMode 比較式タイプ
            CmpareModeStr = new string[]
            {
                "移動完了",                 //dmnum : 0  //作動完了
                "二軸移動完了",             //dmnum : 1
                "原点到達",                 //dmnum : 2
                "移動開始",                 //dmnum : 3
                "入力条件一致",             //dmnum : 4
                "任意時間待ち",             //dmnum : 5
                "ステッピング信号出力完了", //dmnum : 6
                "リレー接点入力",           //dmnum : 7
            };
            // English labels for the compare modes, 8 entries. Here the position does equal the
            // dmnum value in the trailing comments, so dmnum 4 reads position 4, the
            // input-condition match.
            CmpareModeStrE = new string[]
            {
                "Complete移動",                //dmnum : 0  //作動完了
                "Bi-axial Complete移動",       //dmnum : 1
                "Arrival Origin",              //dmnum : 2
                "移動開始",                    //dmnum : 3
                "InputCondition一致",          //dmnum : 4
                "Arbitrary Timing",            //dmnum : 5
                "stepping信号出力Complete",   //dmnum : 6
                "リレー接点Input",             //dmnum : 7
            };
            // Japanese compare-mode labels. They differ from the default wording at positions 2,
            // 3, 6 and 7 while keeping each position's meaning, so dmnum still indexes them
            // directly.
            CmpareModeStrJ = new string[]
            {
                "移動完了",                 //dmnum : 0  //作動完了
                "二軸移動完了",             //dmnum : 1
                "到達待ち",               //dmnum : 2
                "移動開始待ち",             //dmnum : 3
                "入力条件一致",             //dmnum : 4
                "任意時間待ち",             //dmnum : 5
                "パルス出力完了待ち",       //dmnum : 6
                "リレー入力",             //dmnum : 7
            };
            // Korean compare-mode labels, 8 entries aligned with dmnum 0 through 7.
            CmpareModeStrK = new string[]
            {
                "이동완료",                    //dmnum : 0  //작동완료
                "2축 이동완료",                //dmnum : 1
                "원점복귀완료",                //dmnum : 2
                "이동개시",                    //dmnum : 3
                "입력조건 일치",               //dmnum : 4
                "임의 시간 대기",              //dmnum : 5
                "스테핑 신호 출력완료",        //dmnum : 6
                "릴레이 접점 입력",            //dmnum : 7
            };
            // Vietnamese compare-mode labels, the same 8 positions. A dmnum outside 0 to 7 has no
            // text in any of the five arrays.
            CmpareModeStrV = new string[]
            {
                "Hoàn thành di chuyển",                //dmnum : 0  //Hoàn thành thao tác
                "Hoàn thành di chuyển 2 trục",         //dmnum : 1
                "Về nguồn gốc hoàn thành",             //dmnum : 2
                "Bắt đầu di chuyển",                    //dmnum : 3
                "Phù hợp với điều kiện nhập",           //dmnum : 4
                "Chờ thời gian tùy ý",                  //dmnum : 5
                "Hoàn thành xuất tín hiệu stepping", //dmnum : 6
                "Nhập tiếp điểm relay",                 //dmnum : 7
            };

            // Built after all five compare-mode arrays exist. Its argument order matches every
            // other Messages call.
            CmpareModeMessages = new Messages(
                CmpareModeStr,
                CmpareModeStrE,
                CmpareModeStrJ,
                CmpareModeStrK,
                CmpareModeStrV);

            // Default labels for the calculate modes, 8 entries. Positions 0 to 3 are step-count
            // tests (equal, at least, at most, range), and positions 4 to 7 are wait conditions
            // (input off, input on, output set, alarm cleared).
            CalculateModeStr = new string[]
            {
                //'CompareMode 1
                "ステップカウント値一致",
                "ステップカウント値以上",
                "ステップカウント値以下",
                "ステップカウント値範囲",
                "Ｉ／Ｏ入力ＯＦＦ待ち",
                "Ｉ／Ｏ入力ＯＮ待ち",
                "Ｉ／Ｏ出力設定まで待つ",
                "アラームクリアまで待つ"
            };
            // The English labels keep the same split: the four step-count comparisons first, then
            // the four waits, so position 5 is the I/O input ON wait in every language.
            CalculateModeStrE = new string[]
            {
                // CompareMode 1
                "Step Count Value Match",
                "Step Count Value Equal or Greater",
                "Step Count Value Equal or Less",
                "Step Count Value Range",
                "I/O Input OFF Wait",
                "I/O Input ON Wait",
                "Wait Until I/O Output Setting",
                "Wait Until Alarm Clear"
            };
            // The Japanese text matches the default array. The comma after the last string is
            // allowed in a C# array initializer and adds no element, so this array still holds 8
            // entries, like the default array, which has no trailing comma.
            CalculateModeStrJ = new string[]
            {
                //'CompareMode 1
                "ステップカウント値一致",
                "ステップカウント値以上",
                "ステップカウント値以下",
                "ステップカウント値範囲",
                "Ｉ／Ｏ入力ＯＦＦ待ち",
                "Ｉ／Ｏ入力ＯＮ待ち",
                "Ｉ／Ｏ出力設定まで待つ",
                "アラームクリアまで待つ",
            };
            // Korean calculate-mode labels. The trailing comma again leaves the count at 8,
            // keeping positions aligned with the other languages.
            CalculateModeStrK = new string[]
            {
                //CompareMode 1
                "Step　Count　Value　일치",
                "Step　Count　Value　보다 크거나 같음",
                "Step　Count　Value　보다 작거나 같음",
                "Step　Count　Value　범위",
                "I／O입력 OFF 대기 중",
                "I／O 입력 ON 대기 중",
                "I／O출력 수정할 때까지 대기",
                "알람 클리어할 때까지 대기",
            };
            // Vietnamese calculate-mode labels, 8 entries in the same order. Adding a mode means
            // appending text to all five arrays at the same position.
            CalculateModeStrV = new string[]
            {
                "Phù hợp giá trị step đếm",
                "Giá trị step đếm bằng hoặc lớn hơn",
                "Giá trị step đếm bằng hoặc nhỏ hơn",
                "Khoảng giá trị Step Count",
                "Chờ IO input OFF",
                "Chờ IO input ON",
                "Chờ tới thiết lập output I/O",
                "Chờ tới khi clear alarm",
            };

            // The last Messages object. When this line finishes, static initialization is complete
            // and the type becomes usable. Every Messages group has been built from five fully
            // assigned arrays.
            CalculateModeMessages = new Messages(
                CalculateModeStr,
                CalculateModeStrE,
                CalculateModeStrJ,
                CalculateModeStrK,
                CalculateModeStrV);

        }
    }
}
