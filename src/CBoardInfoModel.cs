/*
 * Holds a board slot number with its start and end read addresses.
 */
namespace XInterface
{
    public class CBoardInfoModel
    {
        public int boardNo { get; set; } //板块位置
        public ulong start_addr { get; set; }//设备读取起始地址
        public ulong end_addr { get; set; }//设备读取结束地址
    }
}
