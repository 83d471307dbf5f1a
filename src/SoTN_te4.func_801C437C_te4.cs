/*
 * Sets up calls on one object whose pointer is read from a fixed global word; all four routines
 * load it from the same address (2147942400 - 15764). Two routines first make two indirect calls
 * through function pointers read from fixed slots, passing A0 = 1648, then A0 = 5 with A1 = 16384
 * or 32768, before passing the object to TE4_DestroyEntity. A third only destroys it, and the last
 * writes two 16-bit fields on it. Each routine that calls out saves RA at SP + 16 in a 24-byte
 * frame and restores it after the last call.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_te4 {
        /// <summary>
        /// Both call targets are read from memory just before each Dispatcher.Call, so whatever the
        /// slots hold at that moment decides the callee.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C437C_te4(CpuContext c, IMemory m) {
            // The cast requires the IMemory passed in to be a PSMemory; any other implementation
            // throws InvalidCastException here.
            PSMemory v = (PSMemory)m;
                /*0x801C437C*/ c.SP = c.SP - 24;
                /*0x801C4380*/ c.V0 = 2147745792;
                /*0x801C4384*/ c.V0 = v.ReadU32(c.V0 - 14632);
                /*0x801C4388*/ v.WriteU32(c.SP + 16, c.RA);
                /*0x801C438C*/ c.A0 = 1648;
                /*0x801C4390*/ c.RA = 2149335956;
                /*0x801C4394*/ Dispatcher.Call(c, v, c.V0);
                /*0x801C4398*/ c.A0 = 5;
                /*0x801C439C*/ c.V0 = 2147745792;
                /*0x801C43A0*/ c.V0 = v.ReadU32(c.V0 - 14524);
                /*0x801C43A4*/ c.A1 = 16384;
                /*0x801C43A8*/ c.RA = 2149335980;
                /*0x801C43AC*/ Dispatcher.Call(c, v, c.V0);
                /*0x801C43B0*/ c.A0 = 2147942400;
                /*0x801C43B4*/ c.A0 = v.ReadU32(c.A0 - 15764);
                /*0x801C43B8*/ c.RA = 2149335996;
                /*0x801C43BC*/ TE4_DestroyEntity(c, m);
            /*0x801C43C0*/ c.RA = v.ReadU32(c.SP + 16);
            /*0x801C43C4*/ c.SP = c.SP + 24;
        }

        /// <summary>
        /// Same sequence as func_801C437C_te4; the only difference is A1 = 32768 instead of 16384
        /// on the second call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C43CC(CpuContext c, IMemory m) {
            /*0x801C43CC*/ PSMemory v = (PSMemory)m;
            /*0x801C43CC*/ c.SP = c.SP - 24;
            /*0x801C43D0*/ c.V0 = 2147745792;
            /*0x801C43D4*/ c.V0 = v.ReadU32(c.V0 - 14632);
            /*0x801C43D8*/ v.WriteU32(c.SP + 16, c.RA);
            /*0x801C43DC*/ c.A0 = 1648;
            /*0x801C43E0*/ c.RA = 2149336036;
            /*0x801C43E4*/ Dispatcher.Call(c, v, c.V0);
            /*0x801C43E8*/ c.A0 = 5;
            /*0x801C43EC*/ c.V0 = 2147745792;
            /*0x801C43F0*/ c.V0 = v.ReadU32(c.V0 - 14524);
            /*0x801C43F4*/ c.A1 = 32768;
            /*0x801C43F8*/ c.RA = 2149336060;
            /*0x801C43FC*/ Dispatcher.Call(c, v, c.V0);
            /*0x801C4400*/ c.A0 = 2147942400;
            /*0x801C4404*/ c.A0 = v.ReadU32(c.A0 - 15764);
            /*0x801C4408*/ c.RA = 2149336076;
            /*0x801C440C*/ TE4_DestroyEntity(c, m);
            /*0x801C4410*/ c.RA = v.ReadU32(c.SP + 16);
            /*0x801C4414*/ c.SP = c.SP + 24;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C441C(CpuContext c, IMemory m) {
            // The pointer load into A0 comes before the frame set-up; this order is harmless
            // because the load does not touch the stack.
            PSMemory v = (PSMemory)m;
            /*0x801C441C*/ c.A0 = 2147942400;
            /*0x801C4420*/ c.A0 = v.ReadU32(c.A0 - 15764);
            /*0x801C4424*/ c.SP = c.SP - 24;
            /*0x801C4428*/ v.WriteU32(c.SP + 16, c.RA);
            /*0x801C442C*/ c.RA = 2149336116;
            /*0x801C4430*/ TE4_DestroyEntity(c, m);
            /*0x801C4434*/ c.RA = v.ReadU32(c.SP + 16);
            /*0x801C4438*/ c.SP = c.SP + 24;
        }
        
        /// <summary>
        /// This routine makes no calls, so it builds no stack frame and leaves RA alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C4444_te4(CpuContext c, IMemory m) {
            // Only the low 16 bits of V1 are stored: 3 goes to offset 44 and 4 to offset 48 from
            // the loaded pointer.
            PSMemory v = (PSMemory)m;
            /*0x801C4444*/ c.V0 = 2147942400;
            /*0x801C4448*/ c.V0 = v.ReadU32(c.V0 - 15764);
            /*0x801C444C*/ c.V1 = 3;
            /*0x801C4450*/ v.WriteU16(c.V0 + 44, (ushort) c.V1);
            /*0x801C4454*/ c.V1 = 4;
            /*0x801C4458*/ v.WriteU16(c.V0 + 48, (ushort) c.V1);
        }
    }
}
