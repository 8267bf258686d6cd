namespace MyClass
{
    /// <summary>
    /// An int sequence used as a cycling or consuming queue; Content must equal Data.Length, and
    /// the default constructor leaves Data null.
    /// </summary>
    public class CDataContainer
    {
        public int Content;// 容器内存储数据的数量
        public int[] Data;// 容器 

        //默认容器存储数为0
        public CDataContainer()
        {

        }

        #region 创建容器
        //创建容器，分配存储空间
        public CDataContainer(int Num)
        {
            Content = Num;
            Data = new int[Num];
            for (int i = 0; i < Num; i++)
            {
                Data[i] = i;
            }
        }
        //创建容器，分配存储空间
        public CDataContainer(int StratNum, int Num)
        {
            Content = Num;
            Data = new int[Num];
            for (int i = StratNum; i < Num + StratNum; i++)
            {
                Data[i - StratNum] = i;
            }
        }
        //创建容器，分配存储空间,用于开始设
        public void SetContainer(int Num)
        {
            Content = Num;
            Data = new int[Num];
            for (int i = 0; i < Num; i++)
            {
                Data[i] = i;
            }
        }
        //创建容器，分配存储空间
        public void SetContainer(int StratNum, int Num)
        {
            Content = Num;
            Data = new int[Num];
            for (int i = StratNum; i < Num + StratNum; i++)
            {
                Data[i - StratNum] = i;
            }
        }

        #endregion

        #region
        //通过循环模式，输出数据,输出数据的同时，将数据重新放置回原容器，无任何数据丢失，
        //将第一个数据挪动到最后一个  比如{1，2，3，4}=>{2,3,4,1}
        //每次只输出开头的序列值 
        public int ShowData()
        {


            // Rotates left by one and returns the old head, so Content calls in a row return each
            // value once and restore the order. Throws when the container is empty.
            int temp;
            int i = 0;

            temp = Data[0];
            for (i = 0; i < Content - 1; i++)
            {
                Data[i] = Data[i + 1];
            }
            Data[i] = temp;//将第零个序列值放置到第数据容器的末尾，因为已经循环导致数据容器整体前移了，所以赋值给最后一个d
            return temp;//输出第零个序列值
        }
        //输出第一个数据
        public int ShowFirstData()
        {
            return Data[0];

        }
        //输出最后一个数据
        public int ShowLastData()
        {
            // Throws when Content is 0.
            return Data[Content - 1];

        }

        //用于使得某两个样面在循环过程中，只存在一个，比如 L,Z,J保留其中一个，剔除其余
        //当容器内某个数据为数number时，去除之
        public void DataDecrease(int Number)
        {
            // Removes Number only when it occurs exactly once; if it is absent or appears twice or
            // more, S is not Content-1 and the data stays as it is.
            int i;
            int S = 0;
            int[] temp = new int[Content];
            for (i = 0; i < Content; i++)
            {
                if (Data[i] != Number)//判断当前顺序值是否等于给定值
                {
                    temp[S] = Data[i];
                    S += 1;

                }

            }
            if (S == Content - 1)//判断S与数据容器中的数据个数相同，
            {
                Data = new int[S];
                for (i = 0; i < S; i++)
                {
                    Data[i] = temp[i];
                }
                Content--;

            }
        }

        //通过取出模式模式，输出数据,输出数据的同时，将对应内存删除，造成数据丢失，
        //只取第一个数据 比如{1，2，3，4}=>{2,3,4}，一般用于取底筋，或者去除切跨点 
        public int Get()
        {
            // Removes and returns the head. On an empty container the array size of -1 throws
            // before anything changes.
            int i;
            int S = 0;
            int temp = Data[0];
            int[] tempData = new int[Content - 1];
            for (i = 1; i < Content; i++)
            {
                tempData[S] = Data[i];
                S += 1;
            }
            Data = new int[S];
            for (i = 0; i < S; i++)
            {
                Data[i] = tempData[i];
            }
            Content--;
            return temp;//输出第零个序列值
        }
        //通过取出模式模式，输出数据,输出数据的同时，将对应内存删除，造成数据丢失，
        //取指定位置数据 比如{1，2，3，4} 按位置索引1输出=>Get()=2;   ({1,3,4})
        //一般用于取底筋，或者去除切跨点 
        public int Get(int index)
        {
            // index must be in range 0 to Content-1, or Data[index] throws before anything
            // changes.
            int i;
            int S = 0;
            int temp = Data[index];
            int[] tempData = new int[Content - 1];
            for (i = 0; i < Content; i++)
            {
                if (i != index)
                {
                    tempData[S] = Data[i];
                    S += 1;
                }
            }
            Data = new int[S];
            for (i = 0; i < S; i++)
            {
                Data[i] = tempData[i];
            }
            Content--;
            return temp;//输出第零个序列值
        }
        //下一步先判断数据容器中是否有许多添加的序列值，若无则将序列值添加到数据容器的后端
        public void Add(int Number)
        {
            // Appends Number only when no element equals it, so the container never gains a
            // duplicate through this method.
            int i;
            int testBool = 0;//用于判断数据容器中是否已经存在序列值
            int[] temp = new int[Content + 1];//使用临时数据容器储存数据
            for (i = 0; i < Content; i++)
            {
                temp[i] = Data[i];//将原数据容器数据存储到临时数据容器中
                if (Data[i] != Number)
                {
                    testBool += 1;//判断序列值是否已存在
                }
            }
            if (testBool == Content)//判断序列值是否一样
            {
                temp[Content] = Number;//将序列值添加到临时数据容器的末端
                Data = new int[Content + 1];//生成新数据容器
                for (i = 0; i < Content + 1; i++)
                {
                    Data[i] = temp[i];//将临时数据中的数据复制到新数据中
                }
                Content += 1;//将容器容量+1
            }
        }

        public bool IsIn(int Number)
        {
            int i = 0;
            for (i = 0; i < Content; i++)
            {
                if (Data[i] == Number)
                {
                    return true;
                }

            }
            // The loop only ends without returning when i equals Content, so this always returns
            // false.
            if (i == Content)
            {
                return false;

            }
            return true;

        }
        #endregion
    }

}
