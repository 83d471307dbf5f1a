/*
 * Runs a register-level routine on a CpuContext with its memory, driven by the mode value passed
 * in A0 and kept in S1. Modes 1 and 3 first call ProcessEvent_tt_003, and mode 3 then returns at
 * once. Every other path copies two halfword tables, uploads one through LoadImage, calls a
 * dispatched routine and sets several halfword globals. It then fills two words at the address
 * held in S0 according to the mode and flag bits, and hands that block to a function pointer read
 * from memory. S0, S1 and RA are saved in a 40-byte stack frame and restored at L1, so every exit
 * must pass through L1.
 */
using System.Buffers.Binary;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_tt_003
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TT_003_ServantInit(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException if the memory object is not a PSMemory.
            PSMemory ps = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU32(c.V0 - 13372u);
            c.SP = (uint)(c.SP - 40u);
            ps.WriteU32(c.SP + 28u, c.S1);
            c.S1 = c.A0;
            ps.WriteU32(c.SP + 32u, c.RA);
            ps.WriteU32(c.SP + 24u, c.S0);
            c.At = 2149056512u;
            ps.WriteU32(c.At - 31088u, c.V0);
            c.V0 = 1u;
            // A0 is zeroed on both branches, so the event call gets A0=0 and A1=1 for either mode.
            // Any mode other than 1 or 3 jumps to L0 and skips the call.
            if (c.S1 == c.V0)
            {
                c.A0 = 0u;
            }
            else
            {
                c.A0 = 0u;
                c.V0 = 3u;
                if (c.S1 != c.V0) goto L0;
            }
            c.A1 = 1u;
            c.RA = 2149008656u;
            ProcessEvent_tt_003(c, m);
            c.V0 = 3u;
            // Mode 3 skips all setup and goes straight to the epilogue, while mode 1 falls through
            // into it.
            if (c.S1 == c.V0) goto L1;
            L0:
            c.V1 = 2147942400u;
            c.V1 = (uint)(c.V1 - 3124u);
            c.A1 = 2148990976u;
            c.A1 = (uint)(c.A1 + 6544u);
            c.A0 = 0u;
            // Copies 256 halfwords (512 bytes) and polls interrupts once per element. V1 advances
            // only when the loop continues, so it ends on the last written slot.
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = ps.ReadU16(c.A1);
                c.A1 = (uint)(c.A1 + 2u);
                c.A0 = (uint)(c.A0 + 1u);
                ps.WriteU16(c.V1, (ushort)c.V0);
                c.V0 = ((int)c.A0 < 256) ? 1u : 0u;
                if (c.V0 == 0u) break;
                c.V1 = (uint)(c.V1 + 2u);
            }
            c.V1 = (uint)(c.V1 + 2u);
            c.V1 = 2147942400u;
            c.V1 = (uint)(c.V1 - 3028u);
            c.A1 = 2148990976u;
            c.A1 = (uint)(c.A1 + 7204u);
            c.A0 = 0u;
            // Copies 80 halfwords. The destination starts 96 bytes after the first loop's
            // destination, so it replaces entries 48 through 127 of that 256-entry copy.
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = ps.ReadU16(c.A1);
                c.A1 = (uint)(c.A1 + 2u);
                c.A0 = (uint)(c.A0 + 1u);
                ps.WriteU16(c.V1, (ushort)c.V0);
                c.V0 = ((int)c.A0 < 80) ? 1u : 0u;
                if (c.V0 == 0u) break;
                c.V1 = (uint)(c.V1 + 2u);
            }
            c.V1 = (uint)(c.V1 + 2u);
            // Builds four halfwords at SP+16 holding 0, 244, 256 and 1 in that order. A0 points at
            // them and A1 at the 256-halfword buffer filled above, as arguments to LoadImage.
            c.A0 = (uint)(c.SP + 16u);
            c.A1 = 2147942400u;
            c.A1 = (uint)(c.A1 - 3124u);
            c.V0 = 256u;
            ps.WriteU16(c.SP + 20u, (ushort)c.V0);
            c.V0 = 1u;
            ps.WriteU16(c.SP + 22u, (ushort)c.V0);
            c.V0 = 244u;
            ps.WriteU16(c.SP + 16u, (ushort)0);
            ps.WriteU16(c.SP + 18u, (ushort)c.V0);
            c.RA = 2149008808u;
            SoTN_main.LoadImage(c, m);
            // S0 is callee-saved, so this address survives the calls below. It is the block that
            // gets filled and passed on at the end.
            c.S0 = 2147942400u;
            c.S0 = (uint)(c.S0 + 14024u);
            c.A0 = c.S0;
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14456u);
            c.V1 = 2148990976u;
            c.V1 = (uint)(c.V1 + 64u);
            ps.WriteU32(c.V0 + 80u, c.V1);
            c.RA = 2149008844u;
            Dispatcher.Call(c, m, 2149021944u);
            c.V0 = 108u;
            c.At = 2147942400u;
            ps.WriteU16(c.At + 14114u, (ushort)c.V0);
            c.V0 = 320u;
            c.At = 2147942400u;
            ps.WriteU16(c.At + 14046u, (ushort)c.V0);
            // Only the low 16 bits, 0x8014, are stored.
            c.V0 = 4294934548u;
            c.At = 2147942400u;
            ps.WriteU16(c.At + 14108u, (ushort)c.V0);
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU16(c.V0 + 13308u);
            c.V1 = 2147942400u;
            c.V1 = ps.ReadU16(c.V1 + 13292u);
            c.At = 2147942400u;
            ps.WriteU16(c.At + 14072u, (ushort)0);
            // The difference is truncated to 16 bits, so a source value of 1 is stored as 0xFFFF.
            c.V0 = c.V0 - 2u;
            c.At = 2147942400u;
            ps.WriteU16(c.At + 14060u, (ushort)c.V0);
            c.V0 = 1u;
            c.At = 2147942400u;
            ps.WriteU16(c.At + 14044u, (ushort)c.V1);
            if (c.S1 == c.V0)
            {
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 14584u);
                // Either bit 0x20 or bit 0x40 selects 209, and neither selects 216.
                c.V0 = c.V0 & 96u;
                if (c.V0 != 0u)
                {
                    c.V0 = 209u;
                }
                else
                {
                    c.V0 = 216u;
                }
                c.At = 2147942400u;
                ps.WriteU16(c.At + 14062u, (ushort)c.V0);
                c.V0 = 8388608u;
                ps.WriteU32(c.S0, c.V0);
                c.V0 = 4292870144u;
            }
            else
            {
                c.V0 = 2147745792u;
                // Only the low halfword of the flag word is read, which is enough for the bit 0x20
                // test.
                c.V0 = ps.ReadU16(c.V0 - 14584u);
                c.V1 = 209u;
                c.At = 2147942400u;
                ps.WriteU16(c.At + 14062u, (ushort)c.V1);
                c.V0 = c.V0 & 32u;
                if (c.V0 != 0u)
                {
                    c.RA = 2149009036u;
                    ServantUnk0_tt_003(c, m);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 12582912u;
                    }
                    else
                    {
                        c.V0 = 4194304u;
                    }
                    ps.WriteU32(c.S0, c.V0);
                    c.V0 = 10485760u;
                }
                else
                {
                    c.V0 = 2147942400u;
                    c.V0 = ps.ReadU16(c.V0 + 13292u);
                    c.V1 = 2147942400u;
                    c.V1 = ps.ReadU32(c.V1 + 13272u);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 1572864u;
                    }
                    else
                    {
                        // Adding this wraps around to subtracting 1572864, so the word at S0 is
                        // the global plus or minus 1572864.
                        c.V0 = 4293394432u;
                    }
                    c.V0 = (uint)(c.V1 + c.V0);
                    ps.WriteU32(c.S0, c.V0);
                    c.V0 = 2147942400u;
                    c.V0 = ps.ReadU32(c.V0 + 13276u);
                    c.V1 = 4292870144u;
                    // Adding this constant subtracts 2097152 from the loaded word.
                    c.V0 = (uint)(c.V0 + c.V1);
                }
            }
            ps.WriteU32(c.S0 + 4u, c.V0);
            c.A0 = c.S0;
            c.A1 = 0u;
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14220u);
            c.A3 = 2149056512u;
            c.A3 = (uint)(c.A3 - 31084u);
            c.At = 2149056512u;
            // Two words are cleared before the indirect call. A0 is S0, A1 and A2 are 0, and A3 is
            // a fixed address.
            ps.WriteU32(c.At - 31024u, 0u);
            c.At = 2149056512u;
            ps.WriteU32(c.At - 31020u, 0u);
            c.A2 = 0u;
            c.RA = 2149009172u;
            Dispatcher.Call(c, m, c.V0);
            L1:
            c.RA = ps.ReadU32(c.SP + 32u);
            c.S1 = ps.ReadU32(c.SP + 28u);
            c.S0 = ps.ReadU32(c.SP + 24u);
            c.SP = (uint)(c.SP + 40u);
        }
    }
}
