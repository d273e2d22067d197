/*
 * Calls named exports of ryzen.dll: SetPowerConsumption, the PPT/TDC/EDC limit setters and
 * getters, GetBaseFamily, the overclock and memory-timing setters, and EnableDisableSMT. Every
 * public method repeats one sequence: load the library, look up one export by name, wrap its
 * address in a matching cdecl delegate, call it once, free the library, and return the export's
 * int result. No module handle or delegate is kept between calls, so each call stands alone and
 * loads the library afresh.
 */
using System;
using System.Runtime.InteropServices;

namespace TestRyzenDll
{
    public class garnelia_AMD_dll
    {

        /// <summary>
        /// LoadLibrary raises the module's reference count and FreeLibrary lowers it, and the DLL
        /// is unloaded only when the count reaches zero; any state it keeps between calls survives
        /// only while something else holds it loaded.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern IntPtr LoadLibrary(string dllToLoad);

        [DllImport("kernel32.dll")]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);

        [DllImport("kernel32.dll")]
        public static extern bool FreeLibrary(IntPtr hModule);
        
        /// <summary>
        /// Each delegate must match its export's signature and calling convention, because the
        /// marshaler builds the native call from it. Cdecl makes the caller clean up the arguments,
        /// and a mismatch here unbalances the stack on 32-bit x86.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate int SetPowerConsumption(UInt32 PPT, UInt32 TDC, UInt32 EDC);
        
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate int SetPPTLimit(UInt32 data);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate int SetTDCLimit(UInt32 data);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate int SetEDCLimit(UInt32 data);

        /// <summary>
        /// Getter shape: the export writes its result through a pointer into the caller's UInt32,
        /// and the int return travels separately.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate int GetBaseFamily(ref UInt32 data);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate int GetFusedPPTLimit(ref UInt32 data);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate int GetFusedTDCLimit(ref UInt32 data);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate int GetFusedEDCLimit(ref UInt32 data);


        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate int SetOverclockFreqAllCores(UInt32 data);
        
        /// <summary>
        /// The only delegate taking a float, so the value is passed as a 32-bit floating-point
        /// argument rather than an integer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate int SetOverclockCPUVoltage(float data);
        
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate int DisableOverclocking(UInt32 data);
        
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate int SetMemCtrlTrfc(UInt32 data);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate int SetMemCtrlTrfc2(UInt32 data);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate int SetMemCtrlTrfc4(UInt32 data);

        

        /// <summary>
        /// Passes the three values to the export in the order PPT, TDC, EDC and returns its result
        /// unchanged.
        /// </summary>
        public int garnelia_SetPowerConsumption(UInt32 PPT,UInt32 TDC,UInt32 EDC)
        {
            IntPtr pDll = LoadLibrary(@"ryzen.dll");
            IntPtr pAddressOfFunctionToCall = GetProcAddress(pDll, "SetPowerConsumption");
            SetPowerConsumption garnelia_SetPowerConsumption = (SetPowerConsumption)Marshal.GetDelegateForFunctionPointer(
                            pAddressOfFunctionToCall,
                            typeof(SetPowerConsumption));
            int result = garnelia_SetPowerConsumption(PPT,TDC,EDC);
            FreeLibrary(pDll);
            return result;
        }

        /// <summary>
        /// The single-value setters all follow the same load, look up, call and free sequence,
        /// forwarding the argument and returning the export's int unchanged.
        /// </summary>
        public int garnelia_SetPPTLimit(UInt32 data)
        {
            IntPtr pDll = LoadLibrary(@"ryzen.dll");
            IntPtr pAddressOfFunctionToCall = GetProcAddress(pDll, "SetPPTLimit");
            SetPPTLimit garnelia_SetPPTLimit = (SetPPTLimit)Marshal.GetDelegateForFunctionPointer(
                            pAddressOfFunctionToCall,
                            typeof(SetPPTLimit));
            int result = garnelia_SetPPTLimit(data);
            FreeLibrary(pDll);
            return result;
        }

        /// <summary>
        /// Same sequence, bound to the SetTDCLimit export.
        /// </summary>
        public int garnelia_SetTDCLimit(UInt32 data)
        {
            IntPtr pDll = LoadLibrary(@"ryzen.dll");
            IntPtr pAddressOfFunctionToCall = GetProcAddress(pDll, "SetTDCLimit");
            SetTDCLimit garnelia_SetTDCLimit = (SetTDCLimit)Marshal.GetDelegateForFunctionPointer(
                            pAddressOfFunctionToCall,
                            typeof(SetTDCLimit));
            int result = garnelia_SetTDCLimit(data);
            FreeLibrary(pDll);
            return result;
        }

        /// <summary>
        /// Same sequence, bound to the SetEDCLimit export.
        /// </summary>
        public int garnelia_SetEDCLimit(UInt32 data)
        {
            IntPtr pDll = LoadLibrary(@"ryzen.dll");
            IntPtr pAddressOfFunctionToCall = GetProcAddress(pDll, "SetEDCLimit");
            SetEDCLimit garnelia_SetEDCLimit = (SetEDCLimit)Marshal.GetDelegateForFunctionPointer(
                            pAddressOfFunctionToCall,
                            typeof(SetEDCLimit));
            int result = garnelia_SetEDCLimit(data);
            FreeLibrary(pDll);
            return result;
        }

        /// <summary>
        /// data is passed by reference through to the export, so when this returns the caller's
        /// variable holds what the export wrote, and the int result is returned separately.
        /// </summary>
        public int garnelia_GetBaseFamily(ref UInt32 data)
        {
            IntPtr pDll = LoadLibrary(@"ryzen.dll");
            IntPtr pAddressOfFunctionToCall = GetProcAddress(pDll, "GetBaseFamily");
            GetBaseFamily garnelia_GetBaseFamily = (GetBaseFamily)Marshal.GetDelegateForFunctionPointer(
                            pAddressOfFunctionToCall,
                            typeof(GetBaseFamily));
            int result = garnelia_GetBaseFamily(ref data);
            FreeLibrary(pDll);
            return result;
        }

        /// <summary>
        /// Same by-reference pattern as garnelia_GetBaseFamily, for the GetFusedPPTLimit export.
        /// </summary>
        public int garnelia_GetFusedPPTLimit(ref UInt32 data)
        {
            IntPtr pDll = LoadLibrary(@"ryzen.dll");
            IntPtr pAddressOfFunctionToCall = GetProcAddress(pDll, "GetFusedPPTLimit");
            GetFusedPPTLimit garnelia_GetFusedPPTLimit = (GetFusedPPTLimit)Marshal.GetDelegateForFunctionPointer(
                            pAddressOfFunctionToCall,
                            typeof(GetFusedPPTLimit));
            int result = garnelia_GetFusedPPTLimit(ref data);
            FreeLibrary(pDll);
            return result;
        }

        /// <summary>
        /// Same by-reference pattern, for the GetFusedTDCLimit export.
        /// </summary>
        public int garnelia_GetFusedTDCLimit(ref UInt32 data)
        {
            IntPtr pDll = LoadLibrary(@"ryzen.dll");
            IntPtr pAddressOfFunctionToCall = GetProcAddress(pDll, "GetFusedTDCLimit");
            GetFusedTDCLimit garnelia_GetFusedTDCLimit = (GetFusedTDCLimit)Marshal.GetDelegateForFunctionPointer(
                            pAddressOfFunctionToCall,
                            typeof(GetFusedTDCLimit));
            int result = garnelia_GetFusedTDCLimit(ref data);
            FreeLibrary(pDll);
            return result;
        }

        /// <summary>
        /// Same by-reference pattern, for the GetFusedEDCLimit export.
        /// </summary>
        public int garnelia_GetFusedEDCLimit(ref UInt32 data)
        {
            IntPtr pDll = LoadLibrary(@"ryzen.dll");
            IntPtr pAddressOfFunctionToCall = GetProcAddress(pDll, "GetFusedEDCLimit");
            GetFusedEDCLimit garnelia_GetFusedEDCLimit = (GetFusedEDCLimit)Marshal.GetDelegateForFunctionPointer(
                            pAddressOfFunctionToCall,
                            typeof(GetFusedEDCLimit));
            int result = garnelia_GetFusedEDCLimit(ref data);
            FreeLibrary(pDll);
            return result;
        }

        /// <summary>
        /// The value goes to SetOverclockFreqAllCores unchanged; no range check happens on the
        /// managed side.
        /// </summary>
        public int garnelia_SetOverclockFreqAllCores(UInt32 data)
        {
            IntPtr pDll = LoadLibrary(@"ryzen.dll");
            IntPtr pAddressOfFunctionToCall = GetProcAddress(pDll, "SetOverclockFreqAllCores");
            SetOverclockFreqAllCores garnelia_SetOverclockFreqAllCores = (SetOverclockFreqAllCores)Marshal.GetDelegateForFunctionPointer(
                            pAddressOfFunctionToCall,
                            typeof(SetOverclockFreqAllCores));
            int result = garnelia_SetOverclockFreqAllCores(data);
            FreeLibrary(pDll);
            return result;
        }

        /// <summary>
        /// The float goes straight to SetOverclockCPUVoltage; the delegate's float parameter keeps
        /// it from being converted to an integer on the way.
        /// </summary>
        public int garnelia_SetOverclockCPUVoltage(float data)
        {
            IntPtr pDll = LoadLibrary(@"ryzen.dll");
            IntPtr pAddressOfFunctionToCall = GetProcAddress(pDll, "SetOverclockCPUVoltage");
            SetOverclockCPUVoltage garnelia_SetOverclockCPUVoltage = (SetOverclockCPUVoltage)Marshal.GetDelegateForFunctionPointer(
                            pAddressOfFunctionToCall,
                            typeof(SetOverclockCPUVoltage));
            int result = garnelia_SetOverclockCPUVoltage(data);
            FreeLibrary(pDll);
            return result;
        }

        /// <summary>
        /// The argument is forwarded unchanged to DisableOverclocking.
        /// </summary>
        public int garnelia_DisableOverclocking(UInt32 data)
        {
            IntPtr pDll = LoadLibrary(@"ryzen.dll");
            IntPtr pAddressOfFunctionToCall = GetProcAddress(pDll, "DisableOverclocking");
            DisableOverclocking garnelia_DisableOverclocking = (DisableOverclocking)Marshal.GetDelegateForFunctionPointer(
                            pAddressOfFunctionToCall,
                            typeof(DisableOverclocking));
            int result = garnelia_DisableOverclocking(data);
            FreeLibrary(pDll);
            return result;
        }

        /// <summary>
        /// Forwards the value to SetMemCtrlTrfc; the two methods below do the same for their own
        /// exports.
        /// </summary>
        public int garnelia_SetMemCtrlTrfc(UInt32 data)
        {
            IntPtr pDll = LoadLibrary(@"ryzen.dll");
            IntPtr pAddressOfFunctionToCall = GetProcAddress(pDll, "SetMemCtrlTrfc");
            SetMemCtrlTrfc garnelia_SetMemCtrlTrfc = (SetMemCtrlTrfc)Marshal.GetDelegateForFunctionPointer(
                            pAddressOfFunctionToCall,
                            typeof(SetMemCtrlTrfc));
            int result = garnelia_SetMemCtrlTrfc(data);
            FreeLibrary(pDll);
            return result;
        }

        public int garnelia_SetMemCtrlTrfc2(UInt32 data)
        {
            IntPtr pDll = LoadLibrary(@"ryzen.dll");
            IntPtr pAddressOfFunctionToCall = GetProcAddress(pDll, "SetMemCtrlTrfc2");
            SetMemCtrlTrfc2 garnelia_SetMemCtrlTrfc2 = (SetMemCtrlTrfc2)Marshal.GetDelegateForFunctionPointer(
                            pAddressOfFunctionToCall,
                            typeof(SetMemCtrlTrfc2));
            int result = garnelia_SetMemCtrlTrfc2(data);
            FreeLibrary(pDll);
            return result;
        }

        public int garnelia_SetMemCtrlTrfc4(UInt32 data)
        {
            IntPtr pDll = LoadLibrary(@"ryzen.dll");
            IntPtr pAddressOfFunctionToCall = GetProcAddress(pDll, "SetMemCtrlTrfc4");
            SetMemCtrlTrfc4 garnelia_SetMemCtrlTrfc4 = (SetMemCtrlTrfc4)Marshal.GetDelegateForFunctionPointer(
                            pAddressOfFunctionToCall,
                            typeof(SetMemCtrlTrfc4));
            int result = garnelia_SetMemCtrlTrfc4(data);
            FreeLibrary(pDll);
            return result;
        }

        /// <summary>
        /// Binds the EnableDisableSMT export through the SetMemCtrlTrfc4 delegate type, so the call
        /// is made with that type's cdecl int(UInt32) shape, and the argument is forwarded as
        /// given.
        /// </summary>
        public int Garnelia_SetEnableDisableSMT(UInt32 data)
        {
            IntPtr pDll = LoadLibrary(@"ryzen.dll");
            IntPtr pAddressOfFunctionToCall = GetProcAddress(pDll, "EnableDisableSMT");
            SetMemCtrlTrfc4 garnelia_SetMemCtrlTrfc4 = (SetMemCtrlTrfc4)Marshal.GetDelegateForFunctionPointer(
                            pAddressOfFunctionToCall,
                            typeof(SetMemCtrlTrfc4));
            int result = garnelia_SetMemCtrlTrfc4(data);
            FreeLibrary(pDll);
            return result;
        }
    }
}
