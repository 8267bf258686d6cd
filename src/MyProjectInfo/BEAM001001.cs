using System.Collections.Generic;

namespace MyProjectInfo
{
    /// <summary>
    /// 梁平法施工图的配筋规则（编号设置）：boo_ 开关，int_ 限值与方案优先级，dou_ 放大系数，
    /// str_ 梁类型前缀，list_ 可选直径与间距。未改动时取以下默认值。
    /// </summary>
    public class BEAM001001
    {
        public bool boo_Num5 = false;     //侧面钢筋只显示抗扭筋（含"N"）
        public bool boo_Num10 = true;     //短跨与相邻跨的支座筋合并处理
        public bool boo_Num12 = false;    //支座类型1按高差比调整（int_Num16）
        public bool boo_Num14 = false;    //柱支承且一端连剪力墙的梁按连梁
        public bool boo_Num15 = false;    //一端连墙另一端支于非连接墙的框架梁按连梁
        public bool boo_Num16 = false;    //两端均为柱的梁按连梁
        public bool boo_Num17 = false;    //下部纵筋不截断（与boo_Num20同时设定时）
        public bool boo_Num18 = false;    //框架梁下部筋截断：充分利用钢筋抗拉强度
        public bool boo_Num19 = true;     //框架梁下部筋截断：按最大弯矩的一半
        public bool boo_Num20 = false;    //下部纵筋不截断（与boo_Num17同时设定时）
        public bool boo_Num21 = false;    //次梁下部筋截断：充分利用钢筋抗拉强度
        public bool boo_Num22 = true;     //次梁下部筋截断：按最大弯矩的一半
        public bool boo_Num29 = true;     //支座负筋长度按相邻跨净跨计算
        public bool boo_Num31 = true;     //分离支座负筋长度按相邻跨净跨计算
        public bool boo_Num33 = false;    //短梁箍筋可用直径6
        public bool boo_Num34 = false;    //梁宽300时箍筋肢数四肢改三肢
        public bool boo_Num35 = false;    //全跨箍筋统一
        public bool boo_Num36 = false;    //分段最小直径提高全跨箍筋最小直径
        public bool boo_Num38 = false;    //不考虑斜截面
        public bool boo_Num39 = false;    //出现斜筋
        public bool boo_Num41 = true;     //墙内梁关闭配筋
        public bool boo_Num42 = true;     //附加钢筋(钢筋及文字)
        public bool boo_Num44 = true;     //合并同类梁
        public bool boo_Num45 = true;     //镜像的同类梁也合并
        public bool boo_Num47 = false;    //锚固检查
        public bool boo_Num48 = false;    //锚固系数0.35
        public bool boo_Num49 = false;    //锚固系数0.4
        public bool boo_Num51 = false;    //锚固检查前更新楼板关联
        public bool boo_Num52 = false;    //纵筋搭接
        public bool boo_Num54 = false;    //窄长梁上部固定两根钢筋
        public bool boo_Num55 = false;    //编号不带截面
        public bool boo_Num56 = false;    //不标注标高
        public bool boo_Num57 = false;    //中等梁宽箍筋改三肢
        public bool boo_Num58 = false;    //梁宽300-400箍筋改三肢
        public bool boo_Num59 = false;    //次梁下部筋不小于 dou_Num8 倍
        public bool boo_Num60 = false;    //框架梁下部筋不小于 dou_Num9 倍
        public bool boo_Num61 = false;    //支座类型3、4按高差比调整（int_Num41）
        public bool boo_Num62 = false;    //LLK 与相邻跨合并

        public int int_Num2 = 9;          //方案优先级：单一直径，超配较小
        public int int_Num3 = 8;          //方案优先级：MK2
        public int int_Num4 = 7;          //方案优先级：两种直径
        public int int_Num5 = 6;          //方案优先级：两排
        public int int_Num6 = 5;          //方案优先级：两排两种直径
        public int int_Num7 = 4;          //方案优先级：三排
        public int int_Num9 = 1;          //方案优先级：超配较大
        public int int_Num10 = 3;         //方案优先级：斜线分排
        public int int_Num12 = 2;         //超配面积限值(cm²)
        public int int_Num15 = 100;       //抗扭箍筋最大间距
        public int int_Num16 = 17;        //支座类型1高差比限值(%)
        public int int_Num17 = 1;         //方案面积容差(cm²)
        public int int_Num18 = 2;         //第二种直径最多比主直径小几档
        public int int_Num19 = 300;       //按支座考虑的墙厚
        public int int_Num20 = 300;       //支座负筋连通的附加长度
        public int int_Num27 = 150;       //加密区箍筋最大间距
        public int int_Num28 = 2000;      //可用直径6箍筋的最大梁长
        public int int_Num29 = 2;         //两段箍筋保留分段的最小档差
        public int int_Num31 = 3;         //附加箍筋每侧根数
        public int int_Num32 = 12;        //吊筋最小直径
        public int int_Num33 = 2;         //不标注的吊筋根数
        public int int_Num34 = 12;        //不标注的吊筋直径
        public int int_Num35 = 50;        //梁顶高差限值，超出则为支座
        public int int_Num36 = 2000;      //支座负筋连通的跨长限值
        public int int_Num38 = 4000;      //窄长梁长度限值
        public int int_Num39 = 12;        //窄长梁上部固定钢筋直径
        public int int_Num40 = 50;        //梁宽差限值，超出则为支座
        public int int_Num41 = 17;        //支座类型3、4高差比限值(%)

        public double dou_Num0 = 1.0;     //框架梁下部筋放大系数
        public double dou_Num1 = 1.0;     //框架梁上部筋放大系数
        public double dou_Num2 = 1.0;     //连梁下部筋放大系数
        public double dou_Num3 = 1.0;     //连梁上部筋放大系数
        public double dou_Num4 = 1.0;     //次梁下部筋放大系数
        public double dou_Num5 = 1.0;     //次梁上部筋放大系数
        public double dou_Num6 = 1.0;     //悬挑梁下部筋放大系数
        public double dou_Num7 = 1.0;     //悬挑梁上部筋放大系数
        public double dou_Num8 = 0.3;     //次梁下部筋最小比例
        public double dou_Num9 = 0.5;     //框架梁下部筋最小比例
        public double dou_Num10 = 1.0;    //框支梁下部筋放大系数
        public double dou_Num11 = 1.0;    //框支梁上部筋放大系数
        public double dou_Num12 = 1.0;    //LLK下部筋放大系数
        public double dou_Num13 = 1.0;    //LLK上部筋放大系数

        public string str_Num0 = "KL";    //类型1前缀
        public string str_Num1 = "WKL";   //类型2前缀
        public string str_Num2 = "KZL";   //类型3前缀
        public string str_Num3 = "LL";    //类型5前缀
        public string str_Num4 = "XL";    //类型6前缀
        public string str_Num11 = "L";    //类型4前缀
        public string str_Num12 = "(反)";  //镜像合并的后缀
        public string str_Num14 = "LLK";  //类型7前缀

        public List<int> list_Num0 = new List<int> { 12, 14, 16, 18, 20, 22, 25, 28, 32 };   //纵筋直径
        public List<int> list_Num1 = new List<int> { 6, 8, 10, 12 };                         //箍筋直径
        public List<int> list_Num2 = new List<int> { 100, 150, 200 };                        //箍筋间距
        public List<int> list_Num3 = new List<int> { 12, 14, 16, 18, 20, 22, 25 };           //吊筋直径
        public List<int> list_Num4 = new List<int> { 6, 8, 10, 12 };                         //抗扭箍筋直径
        public List<int> list_Num5 = new List<int> { 100, 150, 200 };                        //抗扭箍筋间距
    }
}
