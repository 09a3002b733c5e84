using System;

delegate int _JniMarshal_PPFF_I (IntPtr jnienv, IntPtr klass, float p0, float p1);
delegate int _JniMarshal_PPF_I (IntPtr jnienv, IntPtr klass, float p0);
delegate void _JniMarshal_PPF_V (IntPtr jnienv, IntPtr klass, float p0);
delegate bool _JniMarshal_PPF_Z (IntPtr jnienv, IntPtr klass, float p0);
delegate bool _JniMarshal_PPIIII_Z (IntPtr jnienv, IntPtr klass, int p0, int p1, int p2, int p3);
delegate void _JniMarshal_PPI_V (IntPtr jnienv, IntPtr klass, int p0);
delegate IntPtr _JniMarshal_PPJ_L (IntPtr jnienv, IntPtr klass, long p0);
delegate int _JniMarshal_PPLF_I (IntPtr jnienv, IntPtr klass, IntPtr p0, float p1);
delegate bool _JniMarshal_PPLF_Z (IntPtr jnienv, IntPtr klass, IntPtr p0, float p1);
delegate IntPtr _JniMarshal_PPLL_L (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1);
delegate void _JniMarshal_PPLL_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1);
delegate bool _JniMarshal_PPLL_Z (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1);
delegate bool _JniMarshal_PPLZ_Z (IntPtr jnienv, IntPtr klass, IntPtr p0, bool p1);
delegate int _JniMarshal_PPL_I (IntPtr jnienv, IntPtr klass, IntPtr p0);
delegate IntPtr _JniMarshal_PPL_L (IntPtr jnienv, IntPtr klass, IntPtr p0);
delegate void _JniMarshal_PPL_V (IntPtr jnienv, IntPtr klass, IntPtr p0);
delegate bool _JniMarshal_PPL_Z (IntPtr jnienv, IntPtr klass, IntPtr p0);
delegate ulong _JniMarshal_PPL_j (IntPtr jnienv, IntPtr klass, IntPtr p0);
/// <summary>
/// Takes an object reference and two unsigned ints, and returns a boolean.
/// </summary>
delegate bool _JniMarshal_PPLii_Z (IntPtr jnienv, IntPtr klass, IntPtr p0, uint p1, uint p2);
delegate int _JniMarshal_PPZ_I (IntPtr jnienv, IntPtr klass, bool p0);
delegate float _JniMarshal_PP_F (IntPtr jnienv, IntPtr klass);
delegate IntPtr _JniMarshal_PP_L (IntPtr jnienv, IntPtr klass);
delegate void _JniMarshal_PP_V (IntPtr jnienv, IntPtr klass);
delegate bool _JniMarshal_PP_Z (IntPtr jnienv, IntPtr klass);
delegate uint _JniMarshal_PP_i (IntPtr jnienv, IntPtr klass);
delegate ulong _JniMarshal_PP_j (IntPtr jnienv, IntPtr klass);
delegate void _JniMarshal_PPi_V (IntPtr jnienv, IntPtr klass, uint p0);
delegate bool _JniMarshal_PPii_Z (IntPtr jnienv, IntPtr klass, uint p0, uint p1);
