namespace OblaTro
{
    // PLACEHOLDER: to be written (issue 6)
    class TCPTriggerRcv
    {
        public delegate void PutByteDelegate(int dat);
        public PutByteDelegate byteOutFunction;
        public TCPTriggerRcv(int port) { }
        public void Kill() { }
    }
}
