public delegate void CgEventHandle();
