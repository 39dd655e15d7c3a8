/*
 * Plain data row for one slot machine outcome: an ID, three numbers and an effect flag.
 */
using System.Security;

namespace com.tencent.branevik.happy28
{
    public class ResActivitySlotMachine : TConfig
    {
        public int ID;   //随机老虎机ID
        public int Num1;   //数字1
        public int Num2;   //数字2
        public int Num3;   //数字3
        public sbyte IsEffect;   //是否保留效果（是否是酒杯，1是0否）
    }
}
