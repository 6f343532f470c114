/*
 * Maps a fixed set of error codes to Vietnamese messages, with a generic fallback for any other
 * code.
 */
using System.Collections.Generic;

namespace Translator.Readers
{
    public class VietnameseReader : AbstractReader
    {
        private Dictionary<int, string> texts = new Dictionary<int, string>();

        public VietnameseReader()
        {
            texts.Add(12, "Khóa bản quyền của phần mềm sẽ hết hạn sau @day ngày. Hãy liên hệ nhà cung cấp để gia hạn!");
            texts.Add(1001, "Không kết nối được đến cơ sở dữ liệu!");
            texts.Add(1002, "Không tìm thấy dữ liệu!");
            texts.Add(1042, "Phiên bản thử nghiệm đã hết hạn sử dụng!");
        }

        public override string getString(int code)
        {
            string text;
            // An unknown code gets a generic text, so 7 gives "Lỗi không xác định (mã 7)!". Known
            // texts come back as stored, with the @day placeholder not replaced.
            if (texts.TryGetValue(code, out text)) return text;
            return "Lỗi không xác định (mã " + code + ")!";
        }
    }
}
