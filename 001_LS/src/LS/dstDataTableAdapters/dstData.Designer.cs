namespace LS.dstDataTableAdapters {
    
    
    public class dstData {
        
        public dstData() {
        }
    }
}
