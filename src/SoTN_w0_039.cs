/*
 * Implements one weapon's handlers as static methods over a CPU register context and an emulated
 * memory. Arguments arrive in A0–A2, results go back in V0, and callee-saved registers are kept in
 * a stack frame below SP. Other routines are reached through Dispatcher.Call, SoTN_main.LoadImage
 * or SoTN_main.rand, with RA set to the resume address. Small helpers either adjust the entity
 * whose address is stored at 2147942400 - 15432 or write into slots chosen by the selector word at
 * 2149056512 - 21016, which several methods read. EntityWeaponAttack and func_ptr_80170004_w0_039
 * are per-update routines that copy shared globals into a record, run one-time setup keyed on the
 * step counter at offset 44, and otherwise pass the record to the routine at 2149035500.
 * Interrupts.Poll runs on every loop pass so long loops do not stall it.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled;
#pragma warning disable CS0060, CS0649, CS8981
public static class SoTN_w0_039
{
    /// <summary>
    /// Takes a record address in A0. It may first make one extra call for that record, then zeroes
    /// the record's first 188 bytes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntity_w0_039(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // Opens a 24-byte frame and saves S0 and RA there. S0 holds the record address across the
        // Dispatcher call, and both registers are restored before SP is released.
        c.SP = unchecked(c.SP - 24u);
        mem.WriteU32(unchecked(c.SP + 16u), c.S0);
        c.S0 = c.A0;
        mem.WriteU32(unchecked(c.SP + 20u), c.RA);
        // Bit 23 (8388608) of the word at offset 52 selects the extra call; when that bit is clear
        // the record is only zeroed.
        c.V0 = mem.ReadU32(unchecked(c.S0 + 52));
        c.V1 = 8388608u;
        c.V0 = c.V0 & c.V1;
        
        if(c.V0 != 0u)
        {
            c.V0 = 2147745792u;
            // The call target is a function pointer read from memory rather than a fixed address,
            // and it gets the record's word at offset 100 as its argument.
            c.V0 = mem.ReadU32(unchecked(c.V0 - 14412));
            c.A0 = mem.ReadU32(unchecked(c.S0 + 100));
            c.RA = 2149035556u;
            Dispatcher.Call(c, m, c.V0);
        }
        // Clears 47 consecutive words starting at the record. V1 counts 1 to 47 and the loop
        // breaks after the store that makes it 47, so offsets 0 through 184 end up zero.
        c.A0 = c.S0;
        c.A1 = 47u;
        c.V1 = 0u;
        while(true) {
            Interrupts.Poll(c, m);
            mem.WriteU32(c.A0, 0u);
            c.V1 = unchecked(c.V1 + 1);
            c.V0 = unchecked((int)c.V1 < (int)c.A1 ? 1u : 0u);
            
            if(c.V0 == 0u) {
                break;
            }
            c.A0 = unchecked(c.A0 + 4);
        }
        c.A0 = unchecked(c.A0 + 4);
        c.RA = mem.ReadU32(unchecked(c.SP + 20));
        c.S0 = mem.ReadU32(unchecked(c.SP + 16));
            c.SP = unchecked(c.SP + 24);
    }
    /// <summary>
    /// A0 picks an entry in a table of 4-byte pointers at 2149056512 - 21024 (A0 is shifted left by
    /// 2). A null entry skips both the copy and the LoadImage call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void LoadWeaponPalette_w0_039(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP = unchecked(c.SP - 32u);
        c.V1 = 2149056512u;
        c.V1 = mem.ReadU32(unchecked(c.V1 - 21016));
        c.A0 = c.A0 << 2;
        mem.WriteU32(unchecked(c.SP + 24u), c.RA);
        c.At = 2149056512u;
        c.At = unchecked(c.At + c.A0);
        c.A1 = mem.ReadU32(unchecked(c.At - 21024));
        // The destination slot is base + selector*768, computed as (selector*3)<<8; for example,
        // selector 1 writes from base + 768.
        c.V0 = c.V1 << 1;
        c.V0 = unchecked(c.V0 + c.V1);
        c.V0 = c.V0 << 8;
        c.V1 = 2147942400u;
        c.V1 = unchecked(c.V1 - 4660);
        
        if(c.A1 == 0)
        {
            c.V1 = unchecked(c.V0 + c.V1);
        }
        else
        {
            c.V1 = unchecked(c.V0 + c.V1);
            c.A0 = 0u;
            // Copies 384 halfwords (768 bytes) from the table entry into the chosen slot, one
            // halfword per pass, which exactly fills a slot.
            while(true) {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.A1);
                c.A1 = unchecked(c.A1 + 2);
                c.A0 = unchecked(c.A0 + 1);
                mem.WriteU16(c.V1, unchecked((ushort)c.V0));
                c.V0 = unchecked((int)c.A0 < 384 ? 1u : 0u);
                
                if(c.V0 == 0u) {
                    break;
                }
                c.V1 = unchecked(c.V1 + 2);
            }
            c.V1 = unchecked(c.V1 + 2);
            // Builds four halfwords at SP+16, +18, +20 and +22 holding 0, 241, 256 and 3.
            // LoadImage gets their address in A0 and the buffer base, not the slot just filled, in
            // A1.
            c.V0 = 256u;
            mem.WriteU16(unchecked(c.SP + 20u), unchecked((ushort)c.V0));
            c.V0 = 3u;
            mem.WriteU16(unchecked(c.SP + 22u), unchecked((ushort)c.V0));
            c.V0 = 241u;
            c.A0 = unchecked(c.SP + 16u);
            c.A1 = 2147942400u;
            c.A1 = unchecked(c.A1 - 4660);
            mem.WriteU16(unchecked(c.SP + 16u), (ushort)0);
            mem.WriteU16(unchecked(c.SP + 18u), unchecked((ushort)c.V0));
            c.RA = 2149035744u;
            SoTN_main.LoadImage(c,m);
        }
        c.RA = mem.ReadU32(unchecked(c.SP + 24));
            c.SP = unchecked(c.SP + 32);
    }
    /// <summary>
    /// Stores A0 into a structure whose address is read from 2147745792 - 14456. The target is
    /// offset 64 when the selector word is zero and offset 72 otherwise.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpriteBank1_w0_039(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.V1 = 2147745792u;
        c.V1 = mem.ReadU32(unchecked(c.V1 - 14456));
        c.V0 = 2149056512u;
        c.V0 = mem.ReadU32(unchecked(c.V0 - 21016));
        
        if(c.V0 == 0)
        {
            c.V1 = unchecked(c.V1 + 64);
        }
        else
        {
            c.V1 = unchecked(c.V1 + 64);
            c.V1 = unchecked(c.V1 + 8);
        }
        mem.WriteU32(c.V1, c.A0);
    }
    /// <summary>
    /// Works like the bank-1 setter but targets offset 68, or 76 when the selector word is nonzero.
    /// The two setters therefore never write the same slot for a given selector.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpriteBank2_w0_039(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.V1 = 2147745792u;
        c.V1 = mem.ReadU32(unchecked(c.V1 - 14456));
        c.V0 = 2149056512u;
        c.V0 = mem.ReadU32(unchecked(c.V0 - 21016));
        
        if(c.V0 == 0)
        {
            c.V1 = unchecked(c.V1 + 68);
        }
        else
        {
            c.V1 = unchecked(c.V1 + 68);
            c.V1 = unchecked(c.V1 + 8);
        }
        mem.WriteU32(c.V1, c.A0);
    }
    /// <summary>
    /// Writes A0's low byte to offset 172 of the entity addressed by the word at 2147942400 -
    /// 15432, then zeroes that entity's halfwords at offsets 80 and 82. The pointer is read again
    /// before the two halfword writes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWeaponAnimation_w0_039(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(unchecked(c.V0 - 15432));
        mem.WriteU8(unchecked(c.V0 + 172), unchecked((byte)c.A0));
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(unchecked(c.V0 - 15432));
        mem.WriteU16(unchecked(c.V0 + 82), (ushort)0);
        mem.WriteU16(unchecked(c.V0 + 80), (ushort)0);
    }
    /// <summary>
    /// Moves the signed word at offset 8 of the globally addressed entity toward zero by A0,
    /// clamping at zero so it never changes sign. Example: -20480 with A0 12288 becomes -8192,
    /// while with A0 32768 it becomes 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateX_w0_039(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU32(unchecked(c.V1 - 15432));
        c.V0 = mem.ReadU32(unchecked(c.V1 + 8));
        
        // A negative value grows by A0. A sum of zero or less is stored as is; a positive sum is
        // stored and then overwritten with 0.
        if((int)c.V0 < 0)
        {
            c.V0 = unchecked(c.A0 + c.V0);
            
            if((int)c.V0 <= 0)
            {
                mem.WriteU32(unchecked(c.V1 + 8), c.V0);
                return;
            }
            mem.WriteU32(unchecked(c.V1 + 8), c.V0);
            mem.WriteU32(unchecked(c.V1 + 8), 0u);
            return;
        }
        // A non-negative value shrinks by A0, and a result below zero is replaced by 0 the same
        // way. With a negative A0, neither branch clamps and the magnitude grows.
        c.V0 = unchecked(c.V0 - c.A0);
        
        if((int)c.V0 >= 0)
        {
            mem.WriteU32(unchecked(c.V1 + 8), c.V0);
            return;
        }
        mem.WriteU32(unchecked(c.V1 + 8), c.V0);
        mem.WriteU32(unchecked(c.V1 + 8), 0u);
    }
    /// <summary>
    /// Performs the same clamped step toward zero as DecelerateX, but on the word at offset 12.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateY_w0_039(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU32(unchecked(c.V1 - 15432));
        c.V0 = mem.ReadU32(unchecked(c.V1 + 12));
        
        if((int)c.V0 < 0)
        {
            c.V0 = unchecked(c.A0 + c.V0);
            
            if((int)c.V0 <= 0)
            {
                mem.WriteU32(unchecked(c.V1 + 12), c.V0);
                return;
            }
            mem.WriteU32(unchecked(c.V1 + 12), c.V0);
            mem.WriteU32(unchecked(c.V1 + 12), 0u);
            return;
        }
        c.V0 = unchecked(c.V0 - c.A0);
        
        if((int)c.V0 >= 0)
        {
            mem.WriteU32(unchecked(c.V1 + 12), c.V0);
            return;
        }
        mem.WriteU32(unchecked(c.V1 + 12), c.V0);
        mem.WriteU32(unchecked(c.V1 + 12), 0u);
    }
    /// <summary>
    /// Stores A0 as the word at offset 8 of the globally addressed entity. A0 is negated first when
    /// the halfword at offset 20 equals 1; any other value there keeps A0's sign. Example: A0 98304
    /// with offset 20 set to 1 stores -98304.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpeedX_w0_039(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.A1 = 2147942400u;
        c.A1 = mem.ReadU32(unchecked(c.A1 - 15432));
        c.V1 = mem.ReadU16(unchecked(c.A1 + 20));
        c.V0 = 1u;
        
        if(c.V1 == c.V0)
        {
            c.A0 = unchecked(0 - c.A0);
        }
        mem.WriteU32(unchecked(c.A1 + 8), c.A0);
    }
    /// <summary>
    /// A0 selects the action. A value of 0 always calls the routine at 2149035500 on the record at
    /// 2147942400 + 16280. A value of 1 makes that call only when the halfword at 2147942400 +
    /// 12136 is nonzero. Any other value does nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntityWeapon_w0_039(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP = unchecked(c.SP - 24u);
        mem.WriteU32(unchecked(c.SP + 16u), c.S0);
        // S0 keeps the selector across the first call so it can still be compared with 1
        // afterwards, which is why S0 is saved in the frame.
        c.S0 = c.A0;
        
        if(c.S0 != 0)
        {
            mem.WriteU32(unchecked(c.SP + 20u), c.RA);
        }
        else
        {
            mem.WriteU32(unchecked(c.SP + 20u), c.RA);
            c.A0 = 2147942400u;
            c.A0 = unchecked(c.A0 + 16280);
            c.RA = 2149036100u;
            Dispatcher.Call(c, m, 2149035500u);
        }
        c.V0 = 1u;
        
        if(c.S0 == c.V0)
        {
            c.S0 = 2147942400u;
            c.S0 = unchecked(c.S0 + 12136);
            c.V0 = mem.ReadU16(c.S0);
            
            if(c.V0 != 0)
            {
                c.A0 = 2147942400u;
                c.A0 = unchecked(c.A0 + 16280);
                c.RA = 2149036152u;
                Dispatcher.Call(c, m, 2149035500u);
                // Clearing the flag after the call means another call with A0 = 1 does nothing
                // until the flag is set again.
                mem.WriteU16(c.S0, (ushort)0);
            }
        }
        c.RA = mem.ReadU32(unchecked(c.SP + 20));
        c.S0 = mem.ReadU32(unchecked(c.SP + 16));
            c.SP = unchecked(c.SP + 24);
    }
    /// <summary>
    /// A0 is an entity record and A1 is a mode. The function pointer at 2147745792 - 14384 first
    /// fills a buffer at SP+16, receiving the selector word and the entity's halfword at offset
    /// 174. The 88-byte frame holds that buffer below the saved S0, S1 and RA at SP+72 to SP+80.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWeaponProperties_w0_039(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP = unchecked(c.SP - 88u);
        mem.WriteU32(unchecked(c.SP + 72u), c.S0);
        c.S0 = c.A0;
        c.A0 = 2149056512u;
        c.A0 = mem.ReadU32(unchecked(c.A0 - 21016));
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(unchecked(c.V0 - 14384));
        mem.WriteU32(unchecked(c.SP + 76u), c.S1);
        c.S1 = c.A1;
        mem.WriteU32(unchecked(c.SP + 80u), c.RA);
        // The halfword at offset 174 is sign-extended before the call, so values from 0x8000
        // upward arrive as negative numbers.
        c.A2 = unchecked((uint)(short)mem.ReadU16(unchecked(c.S0 + 174)));
        c.A1 = unchecked(c.SP + 16u);
        c.RA = 2149036228u;
        Dispatcher.Call(c, m, c.V0);
        
        // Modes 0 and 1 copy seven buffer fields into the entity and then call the function
        // pointer at 2147745792 - 14332. Mode 2 copies a single field, and negative modes or modes
        // above 2 copy nothing.
        if((int)c.S1 < 0)
        {
            c.V0 = unchecked((int)c.S1 < 2 ? 1u : 0u);
        }
        else
        {
            c.V0 = unchecked((int)c.S1 < 2 ? 1u : 0u);
            
            if(c.V0 != 0)
            {
                c.V0 = 2u;
            }
            else
            {
                c.V0 = 2u;
                
                if(c.S1 != c.V0)
                {
                    goto L1;
                }
                goto L0;
            }
            // Buffer bytes 8, 12, 40, 26, 38, 42 and 48 (SP+24 onward) land at entity offsets 64,
            // 66, 60, 73, 88, 106 and 50. Offset 73 takes only a byte; the others take halfwords.
            c.V0 = mem.ReadU16(unchecked(c.SP + 24));
            mem.WriteU16(unchecked(c.S0 + 64), unchecked((ushort)c.V0));
            c.V0 = mem.ReadU16(unchecked(c.SP + 28));
            mem.WriteU16(unchecked(c.S0 + 66), unchecked((ushort)c.V0));
            c.V0 = mem.ReadU16(unchecked(c.SP + 56));
            mem.WriteU16(unchecked(c.S0 + 60), unchecked((ushort)c.V0));
            c.V0 = mem.ReadU8(unchecked(c.SP + 42));
            mem.WriteU8(unchecked(c.S0 + 73), unchecked((byte)c.V0));
            c.V0 = mem.ReadU16(unchecked(c.SP + 54));
            mem.WriteU16(unchecked(c.S0 + 88), unchecked((ushort)c.V0));
            c.V0 = mem.ReadU16(unchecked(c.SP + 58));
            mem.WriteU16(unchecked(c.S0 + 106), unchecked((ushort)c.V0));
            c.V0 = mem.ReadU16(unchecked(c.SP + 64));
            mem.WriteU16(unchecked(c.S0 + 50), unchecked((ushort)c.V0));
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(unchecked(c.V0 - 14332));
            c.A0 = c.S0;
            c.RA = 2149036364u;
            Dispatcher.Call(c, m, c.V0);
            goto L1;
            L0:;
            // Mode 2 copies only buffer byte 8 into offset 64.
            c.V0 = mem.ReadU16(unchecked(c.SP + 24));
            mem.WriteU16(unchecked(c.S0 + 64), unchecked((ushort)c.V0));
        }
        L1:;
        // Every mode reaches this check: when offset 60 holds 4, offset 64 is forced to 255. Mode
        // 2 does not rewrite offset 60 first, so the test sees the entity's existing value.
        c.V1 = mem.ReadU16(unchecked(c.S0 + 60));
        c.V0 = 4u;
        
        if(c.V1 != c.V0)
        {
            c.V0 = 255u;
        }
        else
        {
            c.V0 = 255u;
            mem.WriteU16(unchecked(c.S0 + 64), unchecked((ushort)c.V0));
        }
        c.RA = mem.ReadU32(unchecked(c.SP + 80));
        c.S1 = mem.ReadU32(unchecked(c.SP + 76));
        c.S0 = mem.ReadU32(unchecked(c.SP + 72));
            c.SP = unchecked(c.SP + 88);
    }
    /// <summary>
    /// Per-update routine for the record in A0. It copies the words at 2147942400 + 13272 and +
    /// 13276 to offsets 0 and 4 and the halfword at + 13292 to offset 20. It keeps the record only
    /// while the counter byte at + 13444 stays inside its parameter record's window and later
    /// checks pass.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWeaponAttack_w0_039(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP = unchecked(c.SP - 32u);
        mem.WriteU32(unchecked(c.SP + 16u), c.S0);
        c.S0 = c.A0;
        mem.WriteU32(unchecked(c.SP + 28u), c.RA);
        mem.WriteU32(unchecked(c.SP + 24u), c.S2);
        mem.WriteU32(unchecked(c.SP + 20u), c.S1);
        c.V1 = mem.ReadU16(unchecked(c.S0 + 48));
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(unchecked(c.V0 + 13272));
        // The parameter index is bits 8–14 of the halfword at offset 48, with bit 15 masked off;
        // S1 is base + 16*index and S2 keeps the index. Example: 0x8305 becomes 0x0305, giving
        // index 3 and the record at base + 48.
        c.V1 = c.V1 & 32767u;
        mem.WriteU32(c.S0, c.V0);
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(unchecked(c.V0 + 13276));
        c.V1 = c.V1 >> 8;
        mem.WriteU32(unchecked(c.S0 + 4), c.V0);
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU16(unchecked(c.V0 + 13292));
        c.A0 = c.V1 << 4;
        mem.WriteU16(unchecked(c.S0 + 20), unchecked((ushort)c.V0));
        c.V0 = 2149056512u;
        c.V0 = unchecked(c.V0 - 21056);
        c.S1 = unchecked(c.A0 + c.V0);
        c.A1 = 2147942400u;
        c.A1 = mem.ReadU8(unchecked(c.A1 + 13444));
        c.A0 = mem.ReadU8(unchecked(c.S1 + 12));
        // The counter must satisfy start <= counter < start + 7, where start is byte 12 of the
        // parameter record. The first test is an unsigned byte compare and the second is signed.
        // Example: start 20 accepts counters 20 through 26.
        c.V0 = unchecked((byte)c.A1 < (byte)c.A0 ? 1u : 0u);
        
        if(c.V0 != 0u)
        {
            c.S2 = c.V1;
        }
        else
        {
            c.S2 = c.V1;
            c.V0 = unchecked(c.A0 + 7u);
            c.V0 = unchecked((int)c.A1 < (int)c.V0 ? 1u : 0u);
            
            if(c.V0 != 0u)
            {
                // A zero halfword at 2147942400 + 12134 also ends the record.
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU16(unchecked(c.V0 + 12134));
                
                if(c.V0 != 0)
                {
                    c.V0 = mem.ReadU16(unchecked(c.S0 + 44));
                    
                    // Offset 44 is a step counter: while it is zero, one-time setup runs and then
                    // sets it to 1, so later updates skip straight to the per-update part.
                    if(c.V0 == 0)
                    {
                        c.A0 = 2149056512u;
                        c.A0 = unchecked(c.A0 - 24512);
                        c.RA = 2149036612u;
                        Dispatcher.Call(c, m, 2149035760u);
                        c.V1 = 2149056512u;
                        c.V1 = mem.ReadU32(unchecked(c.V1 - 21016));
                        // Setup writes the low halfword of this constant to offset 84, 272 to
                        // offset 22 and 100 to offset 90. A nonzero selector word then adds 2 to
                        // offsets 84 and 90 and 24 to offset 22.
                        c.V0 = 4294934544u;
                        mem.WriteU16(unchecked(c.S0 + 84), unchecked((ushort)c.V0));
                        c.V0 = 272u;
                        mem.WriteU16(unchecked(c.S0 + 22), unchecked((ushort)c.V0));
                        c.V0 = 100u;
                        
                        if(c.V1 == 0)
                        {
                            mem.WriteU16(unchecked(c.S0 + 90), unchecked((ushort)c.V0));
                        }
                        else
                        {
                            mem.WriteU16(unchecked(c.S0 + 90), unchecked((ushort)c.V0));
                            c.V0 = mem.ReadU16(unchecked(c.S0 + 84));
                            c.V1 = mem.ReadU16(unchecked(c.S0 + 90));
                            c.V0 = unchecked(c.V0 + 2);
                            mem.WriteU16(unchecked(c.S0 + 84), unchecked((ushort)c.V0));
                            c.V0 = mem.ReadU16(unchecked(c.S0 + 22));
                            c.V1 = unchecked(c.V1 + 2);
                            mem.WriteU16(unchecked(c.S0 + 90), unchecked((ushort)c.V1));
                            c.V0 = unchecked(c.V0 + 24);
                            mem.WriteU16(unchecked(c.S0 + 22), unchecked((ushort)c.V0));
                        }
                        c.A0 = c.S0;
                        c.V1 = mem.ReadU16(unchecked(c.S0 + 22));
                        c.A1 = mem.ReadU16(unchecked(c.S1 + 8));
                        c.V0 = 393216u;
                        mem.WriteU32(unchecked(c.S0 + 52), c.V0);
                        // Offset 22 also gains the parameter record's halfword at offset 8, so it
                        // ends as 272 or 296 plus that value. Offset 36 becomes the halfword at
                        // 2147942400 + 13308 minus 2.
                        c.V1 = unchecked(c.V1 + c.A1);
                        mem.WriteU16(unchecked(c.S0 + 22), unchecked((ushort)c.V1));
                        c.V0 = 2147942400u;
                        c.V0 = mem.ReadU16(unchecked(c.V0 + 13308));
                        c.A1 = 0u;
                        c.V0 = unchecked(c.V0 - 2);
                        mem.WriteU16(unchecked(c.S0 + 36), unchecked((ushort)c.V0));
                        // The routine at 2149036176 gets the record in A0 and 0 in A1, and it runs
                        // before the step counter is incremented.
                        c.RA = 2149036736u;
                        Dispatcher.Call(c, m, 2149036176u);
                        c.V0 = mem.ReadU16(unchecked(c.S0 + 44));
                        c.V0 = unchecked(c.V0 + 1u);
                        mem.WriteU16(unchecked(c.S0 + 44), unchecked((ushort)c.V0));
                    }
                    c.V0 = 2147942400u;
                    c.V0 = mem.ReadU8(unchecked(c.V0 + 13444));
                    c.V1 = mem.ReadU8(unchecked(c.S1 + 12));
                    // Offset 172 receives the counter's position inside the window, 0 through 6
                    // given the checks above.
                    c.V0 = unchecked(c.V0 - c.V1);
                    mem.WriteU8(unchecked(c.S0 + 172), unchecked((byte)c.V0));
                    c.V1 = 2147942400u;
                    // The function pointer at 2147745792 - 14372 gets the parameter halfword at
                    // offset 10. That call happens only when the sign-extended halfword at
                    // 2147942400 + 13354 is 1 and the halfword at + 13352 equals the parameter
                    // byte at offset 13.
                    c.V1 = unchecked((uint)(short)mem.ReadU16(unchecked(c.V1 + 13354)));
                    c.V0 = 1u;
                    
                    if(c.V1 == c.V0)
                    {
                        c.V1 = 2147942400u;
                        c.V1 = mem.ReadU16(unchecked(c.V1 + 13352));
                        c.V0 = mem.ReadU8(unchecked(c.S1 + 13));
                        
                        if(c.V1 == c.V0)
                        {
                            c.A0 = mem.ReadU16(unchecked(c.S1 + 10));
                            c.V0 = 2147745792u;
                            c.V0 = mem.ReadU32(unchecked(c.V0 - 14372));
                            c.RA = 2149036844u;
                            Dispatcher.Call(c, m, c.V0);
                        }
                    }
                    // The function pointer at 2147745792 - 14316 gets the parameter words at
                    // offsets 4 and 0. A negative V0 ends the record, while zero or positive
                    // continues to the tail.
                    c.A0 = mem.ReadU32(unchecked(c.S1 + 4));
                    c.A1 = mem.ReadU32(unchecked(c.S1));
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(unchecked(c.V0 - 14316));
                    c.RA = 2149036872u;
                    Dispatcher.Call(c, m, c.V0);
                    
                    if((int)c.V0 >= 0)
                    {
                        goto L0;
                    }
                }
            }
        }
        // Every failed check above lands here: the record goes to the routine at 2149035500 and
        // none of the tail fields are written.
        c.A0 = c.S0;
        c.RA = 2149036888u;
        Dispatcher.Call(c, m, 2149035500u);
        goto L1;
        L0:;
        // On each surviving update, offsets 25, 28 and 34 receive the byte at 2147942400 + 13297
        // and the halfwords at + 13300 and + 13306.
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU8(unchecked(c.V0 + 13297));
        mem.WriteU8(unchecked(c.S0 + 25), unchecked((byte)c.V0));
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU16(unchecked(c.V0 + 13300));
        mem.WriteU16(unchecked(c.S0 + 28), unchecked((ushort)c.V0));
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU16(unchecked(c.V0 + 13306));
        
        // Index 0 stops here. For other indices, when the word at 2147942400 + 13352 equals 65536
        // | 4, the function pointer at 2147745792 - 14348 runs with A2 = 0 and A1 = ((selector +
        // 1) << 12) | 56. That gives 0x1038 for selector 0 and 0x2038 for selector 1.
        if(c.S2 == 0)
        {
            mem.WriteU16(unchecked(c.S0 + 34), unchecked((ushort)c.V0));
        }
        else
        {
            mem.WriteU16(unchecked(c.S0 + 34), unchecked((ushort)c.V0));
            c.V1 = 65536u;
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(unchecked(c.V0 + 13352));
            c.V1 = c.V1 | 4u;
            
            if(c.V0 != c.V1)
            {
                c.A0 = c.S0;
            }
            else
            {
                c.A0 = c.S0;
                c.A2 = 0u;
                c.A1 = 2149056512u;
                c.A1 = mem.ReadU32(unchecked(c.A1 - 21016));
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(unchecked(c.V0 - 14348));
                c.A1 = unchecked(c.A1 + 1u);
                c.A1 = c.A1 << 12;
                c.A1 = c.A1 | 56u;
                c.RA = 2149037004u;
                Dispatcher.Call(c, m, c.V0);
            }
        }
        L1:;
        c.RA = mem.ReadU32(unchecked(c.SP + 28));
        c.S2 = mem.ReadU32(unchecked(c.SP + 24));
        c.S1 = mem.ReadU32(unchecked(c.SP + 20));
        c.S0 = mem.ReadU32(unchecked(c.SP + 16));
            c.SP = unchecked(c.SP + 32);
    }
    /// <summary>
    /// Per-update routine for the record in A0. It copies the same three globals as the attack
    /// routine to offsets 0, 4 and 20, and survives only while the halfword at 2147942400 + 12134
    /// is nonzero and the one at + 13318 equals 90. Its first update builds a 32-record chain and
    /// later updates count down from 40.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170004_w0_039(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // The 64-byte frame saves RA, FP and S0–S7 because all of them are reused, several across
        // the rand calls inside the chain loop.
        c.SP = unchecked(c.SP - 64u);
        mem.WriteU32(unchecked(c.SP + 36u), c.S3);
        c.S3 = 2147942400u;
        c.S3 = unchecked(c.S3 + 13272);
        mem.WriteU32(unchecked(c.SP + 60u), c.RA);
        mem.WriteU32(unchecked(c.SP + 56u), c.FP);
        mem.WriteU32(unchecked(c.SP + 52u), c.S7);
        mem.WriteU32(unchecked(c.SP + 48u), c.S6);
        mem.WriteU32(unchecked(c.SP + 44u), c.S5);
        mem.WriteU32(unchecked(c.SP + 40u), c.S4);
        mem.WriteU32(unchecked(c.SP + 32u), c.S2);
        mem.WriteU32(unchecked(c.SP + 28u), c.S1);
        mem.WriteU32(unchecked(c.SP + 24u), c.S0);
        c.V0 = mem.ReadU32(c.S3);
        c.S1 = c.A0;
        mem.WriteU32(c.S1, c.V0);
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(unchecked(c.V0 + 13276));
        mem.WriteU32(unchecked(c.S1 + 4), c.V0);
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU16(unchecked(c.V0 + 13292));
        mem.WriteU16(unchecked(c.S1 + 20), unchecked((ushort)c.V0));
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU16(unchecked(c.V0 + 12134));
        
        if(c.V0 == 0)
        {
            c.V0 = 90u;
        }
        else
        {
            c.V0 = 90u;
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU16(unchecked(c.V1 + 13318));
            
            if(c.V1 == c.V0)
            {
                // A zero step counter at offset 44 selects setup. The function pointer at
                // 2147745792 - 14408 is called with A0 = 2 and A1 = 32 to obtain a chain index.
                c.V0 = mem.ReadU16(unchecked(c.S1 + 44));
                
                if(c.V0 != 0)
                {
                    c.V1 = 7u;
                }
                else
                {
                    c.V1 = 7u;
                    c.A0 = 2u;
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(unchecked(c.V0 - 14408));
                    c.A1 = 32u;
                    c.RA = 2149037208u;
                    Dispatcher.Call(c, m, c.V0);
                    // The result is sign-extended from 16 bits and stored at offset 100. A result
                    // of -1 sends the record straight to the discard path.
                    c.V0 = c.V0 << 16;
                    c.V1 = unchecked((uint)((int)c.V0 >> 16));
                    c.V0 = 4294967295u;
                    
                    if(c.V1 == c.V0)
                    {
                        mem.WriteU32(unchecked(c.S1 + 100), c.V1);
                        goto L0;
                    }
                    mem.WriteU32(unchecked(c.S1 + 100), c.V1);
                    // The chain start is base + 52*index, computed as (((i*3)<<2) + i)<<2; for
                    // example, index 3 gives base + 156. Each record's first word links to the
                    // next, and the loop follows that link 32 times.
                    c.V0 = c.V1 << 1;
                    c.V0 = unchecked(c.V0 + c.V1);
                    c.V0 = c.V0 << 2;
                    c.V0 = unchecked(c.V0 + c.V1);
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936u;
                    c.V1 = unchecked(c.V1 + 28652);
                    c.S0 = unchecked(c.V0 + c.V1);
                    c.S2 = 0u;
                    c.A2 = 191u;
                    c.A1 = 63u;
                    c.A0 = 255u;
                    c.T0 = unchecked(c.S3 + 36);
                    // For record i of the chain, setup stores 2i+1 as the countdown byte at offset
                    // 28 (1, 3, … 63). Bytes 4–6 and 16–18 get 191, 63 and 255, offset 50 gets
                    // 825, and offset 38 gets the halfword at S3+36 plus 4.
                    c.A3 = 825u;
                    c.V1 = 1u;
                    while(true) {
                        Interrupts.Poll(c, m);
                        mem.WriteU8(unchecked(c.S0 + 28), unchecked((byte)c.V1));
                        mem.WriteU8(unchecked(c.S0 + 4), unchecked((byte)c.A2));
                        mem.WriteU8(unchecked(c.S0 + 16), unchecked((byte)c.A2));
                        mem.WriteU8(unchecked(c.S0 + 5), unchecked((byte)c.A1));
                        mem.WriteU8(unchecked(c.S0 + 17), unchecked((byte)c.A1));
                        mem.WriteU8(unchecked(c.S0 + 6), unchecked((byte)c.A0));
                        mem.WriteU8(unchecked(c.S0 + 18), unchecked((byte)c.A0));
                        c.V0 = mem.ReadU16(c.T0);
                        c.S2 = unchecked(c.S2 + 1);
                        mem.WriteU16(unchecked(c.S0 + 50), unchecked((ushort)c.A3));
                        c.V0 = unchecked(c.V0 + 4);
                        mem.WriteU16(unchecked(c.S0 + 38), unchecked((ushort)c.V0));
                        c.V0 = unchecked((int)c.S2 < 32 ? 1u : 0u);
                        c.S0 = mem.ReadU32(c.S0);
                        
                        if(c.V0 == 0u) {
                            break;
                        }
                        c.V1 = unchecked(c.V1 + 2);
                    }
                    c.V1 = unchecked(c.V1 + 2);
                    c.A0 = c.S1;
                    c.V1 = mem.ReadU32(unchecked(c.S1 + 140));
                    // Offset 52 becomes 8781824. Offsets 174 and 58 are copied from the record
                    // whose address is stored at offset 140, one before the call to 2149036176 and
                    // one after it.
                    c.V0 = 8781824u;
                    mem.WriteU32(unchecked(c.S1 + 52), c.V0);
                    c.V0 = mem.ReadU16(unchecked(c.V1 + 174));
                    c.A1 = 0u;
                    mem.WriteU16(unchecked(c.S1 + 174), unchecked((ushort)c.V0));
                    c.RA = 2149037384u;
                    Dispatcher.Call(c, m, 2149036176u);
                    c.V1 = mem.ReadU16(unchecked(c.S1 + 44));
                    // The countdown at 2149056512 - 17880 starts at 40. Offsets 70, 71 and 16 get
                    // 24, 10 and 38, and offset 18 gets the low halfword of -12.
                    c.V0 = 40u;
                    c.At = 2149056512u;
                    mem.WriteU32(unchecked(c.At - 17880), c.V0);
                    c.V0 = mem.ReadU32(unchecked(c.S1 + 140));
                    c.V1 = unchecked(c.V1 + 1u);
                    c.A0 = mem.ReadU16(unchecked(c.V0 + 58));
                    c.V0 = 24u;
                    mem.WriteU8(unchecked(c.S1 + 70), unchecked((byte)c.V0));
                    c.V0 = 10u;
                    mem.WriteU8(unchecked(c.S1 + 71), unchecked((byte)c.V0));
                    c.V0 = 38u;
                    mem.WriteU16(unchecked(c.S1 + 16), unchecked((ushort)c.V0));
                    c.V0 = 4294967284u;
                    mem.WriteU16(unchecked(c.S1 + 18), unchecked((ushort)c.V0));
                    mem.WriteU16(unchecked(c.S1 + 44), unchecked((ushort)c.V1));
                    mem.WriteU16(unchecked(c.S1 + 58), unchecked((ushort)c.A0));
                    goto L1;
                }
                // On later updates, the function pointer at 2147745792 - 14372 gets 1600 whenever
                // the countdown's low three bits are all set, which happens at 39, 31, 23, 15 and
                // 7. This test runs before the decrement.
                c.V0 = 2149056512u;
                c.V0 = mem.ReadU32(unchecked(c.V0 - 17880));
                c.V0 = c.V0 & 7u;
                
                if(c.V0 == c.V1)
                {
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(unchecked(c.V0 - 14372));
                    c.A0 = 1600u;
                    c.RA = 2149037500u;
                    Dispatcher.Call(c, m, c.V0);
                }
                c.V0 = 2149056512u;
                c.V0 = mem.ReadU32(unchecked(c.V0 - 17880));
                // The countdown then drops by one. Reaching zero calls the same pointer with 1776
                // and discards the record, so the 40th update after setup ends it.
                c.V0 = unchecked(c.V0 - 1u);
                c.At = 2149056512u;
                mem.WriteU32(unchecked(c.At - 17880), c.V0);
                
                if(c.V0 != 0)
                {
                    c.A1 = 34u;
                    goto L2;
                }
                c.A1 = 34u;
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(unchecked(c.V0 - 14372));
                c.A0 = 1776u;
                c.RA = 2149037552u;
                Dispatcher.Call(c, m, c.V0);
            }
        }
        // Discard path: the record goes to the routine at 2149035500 and the chain is left
        // untouched.
        L0:;
        c.A0 = c.S1;
        c.RA = 2149037560u;
        Dispatcher.Call(c, m, 2149035500u);
        goto L9;
        L1:;
        c.A1 = 34u;
        L2:;
        // Chain update: S0 walks the 32 records starting at the index stored at offset 100. A1 =
        // 34 is negated when the halfword at 2147942400 + 13292 is nonzero, and SP+16 keeps A1
        // plus the halfword at + 13274 as the base for new offset-20 values.
        c.V1 = mem.ReadU32(unchecked(c.S1 + 100));
        c.A0 = 2147942400u;
        c.A0 = mem.ReadU16(unchecked(c.A0 + 13292));
        c.V0 = c.V1 << 1;
        c.V0 = unchecked(c.V0 + c.V1);
        c.V0 = c.V0 << 2;
        c.V0 = unchecked(c.V0 + c.V1);
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = unchecked(c.V1 + 28652);
        
        if(c.A0 == 0)
        {
            c.S0 = unchecked(c.V0 + c.V1);
        }
        else
        {
            c.S0 = unchecked(c.V0 + c.V1);
            c.A1 = unchecked(0 - c.A1);
        }
        c.A0 = 2147942400u;
        c.A0 = mem.ReadU16(unchecked(c.A0 + 13278));
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU16(unchecked(c.V1 + 13274));
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU8(unchecked(c.V0 + 13297));
        // S7 is the base for new offset-22 values: the halfword at 2147942400 + 13278 minus 14, or
        // minus 17 when bit 1 of the byte at + 13297 is set.
        c.S7 = unchecked(c.A0 - 14);
        c.V1 = unchecked(c.A1 + c.V1);
        c.V0 = c.V0 & 2u;
        
        if(c.V0 == 0u)
        {
            mem.WriteU16(unchecked(c.SP + 16u), unchecked((ushort)c.V1));
        }
        else
        {
            mem.WriteU16(unchecked(c.SP + 16u), unchecked((ushort)c.V1));
            c.S7 = unchecked(c.A0 - 17);
        }
        // S4 and S5 index two parallel halfword arrays at 2149056512 - 17876 and - 17812, with one
        // slot per record. S3 and S6 point one slot behind them, so record i can read what record
        // i-1 stored.
        c.S2 = 0u;
        c.FP = 715784192u;
        c.FP = c.FP | 43691u;
        c.V0 = 2149056512u;
        c.V0 = unchecked(c.V0 - 17876);
        c.S4 = c.V0;
        c.S6 = 2149056512u;
        c.S6 = unchecked(c.S6 - 17814);
        c.S5 = 0u;
        c.S3 = unchecked(c.S4 - 2);
        while(true) {
            Interrupts.Poll(c, m);
            // Offset 40 is each record's state. State 0 waits for its countdown and then takes new
            // values; state 1 waits 9 more updates and then sets bit 3 of offset 50; state 2 and
            // above are skipped.
            c.V1 = mem.ReadU8(unchecked(c.S0 + 40));
            
            if(c.V1 == 0)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                
                if(c.V1 != c.V0)
                {
                    goto L8;
                }
                goto L7;
            }
            c.V0 = mem.ReadU8(unchecked(c.S0 + 28));
            c.V0 = unchecked(c.V0 - 1u);
            mem.WriteU8(unchecked(c.S0 + 28), unchecked((byte)c.V0));
            c.V0 = c.V0 & 255u;
            
            if(c.V0 != 0)
            {
                goto L8;
            }
            
            // Record 0 starts fresh: S1 is the SP+16 base plus rand() mod 24, and A0 is S7 plus
            // rand() mod 18 minus 9.
            if(c.S2 != 0)
            {
                c.V0 = c.S2 & 1u;
            }
            else
            {
                c.V0 = c.S2 & 1u;
                c.RA = 2149037788u;
                SoTN_main.rand(c,m);
                // FP is 0x2AAAAAAB. Its high product word, shifted right by 2 and corrected by the
                // sign bit, is rand()/24, and subtracting 24 times that leaves rand() mod 24.
                // Example: 100 gives quotient 4 and remainder 100 - 96 = 4.
                long temp_hi = unchecked((long)(int)c.V0 * (int)c.FP);
                unchecked { c.LO = (uint)temp_hi; }
                unchecked { c.HI = (uint)(temp_hi >> 32); }
                c.V1 = unchecked((uint)((int)c.V0 >> 31));
                c.T1 = mem.ReadU16(unchecked(c.SP + 16));
                c.A0 = c.HI;
                c.A0 = unchecked((uint)((int)c.A0 >> 2));
                c.A0 = unchecked(c.A0 - c.V1);
                c.V1 = c.A0 << 1;
                c.V1 = unchecked(c.V1 + c.A0);
                c.V1 = c.V1 << 3;
                c.V0 = unchecked(c.V0 - c.V1);
                c.S1 = unchecked(c.T1 + c.V0);
                c.RA = 2149037836u;
                SoTN_main.rand(c,m);
                // 0x38E38E39 does the same for 18: 40 gives quotient 2 and remainder 4. For a
                // non-negative rand(), A0 ends between S7 - 9 and S7 + 8.
                c.V1 = 954400768u;
                c.V1 = c.V1 | 36409;
                long temp2_hi = unchecked((long)(int)c.V0 * (int)c.V1);
                unchecked { c.LO = (uint)temp2_hi; }
                unchecked { c.HI = (uint)(temp2_hi >> 32); }
                c.V1 = unchecked((uint)((int)c.V0 >> 31));
                c.A0 = c.HI;
                c.A0 = unchecked((uint)((int)c.A0 >> 2));
                c.A0 = unchecked(c.A0 - c.V1);
                c.V1 = c.A0 << 3;
                c.V1 = unchecked(c.V1 + c.A0);
                c.V1 = c.V1 << 1;
                c.V0 = unchecked(c.V0 - c.V1);
                c.V0 = unchecked(c.S7 + c.V0);
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU16(unchecked(c.V1 + 13292));
                
                // With the halfword at + 13292 nonzero, record 0 gets S1 + 4 at offset 8 and S1 -
                // 28 at offset 20; when it is zero the two values swap. Offset 10 copies offset
                // 22.
                if(c.V1 != 0)
                {
                    c.A0 = unchecked(c.V0 - 9);
                }
                else
                {
                    c.A0 = unchecked(c.V0 - 9);
                    c.V0 = unchecked(c.S1 - 28);
                    mem.WriteU16(unchecked(c.S0 + 8), unchecked((ushort)c.V0));
                    c.V0 = unchecked(c.S1 + 4);
                    goto L3;
                }
                c.V0 = unchecked(c.S1 + 4);
                mem.WriteU16(unchecked(c.S0 + 8), unchecked((ushort)c.V0));
                c.V0 = unchecked(c.S1 - 28);
                L3:;
                mem.WriteU16(unchecked(c.S0 + 20), unchecked((ushort)c.V0));
                c.V0 = mem.ReadU16(unchecked(c.S0 + 20));
                mem.WriteU16(unchecked(c.S0 + 22), unchecked((ushort)c.A0));
                mem.WriteU16(unchecked(c.S0 + 10), unchecked((ushort)c.A0));
                // Record 0 saves its offsets 20 and 22 in slot 0 of the two arrays, then skips the
                // neighbour-based writes.
                mem.WriteU16(unchecked(c.S4), unchecked((ushort)c.V0));
                c.V0 = mem.ReadU16(unchecked(c.S0 + 22));
                c.At = 2149056512u;
                c.At = unchecked(c.At + c.S5);
                mem.WriteU16(unchecked(c.At - 17812), unchecked((ushort)c.V0));
                goto L6;
            }
            
            // Odd records put S1 + 4 at offset 20 when the halfword at + 13292 is nonzero, and S1
            // - 28 when it is zero; even records do the reverse, so successive records alternate.
            // Offset 8 takes record i-1's saved offset-20 value.
            if(c.V0 != 0)
            {
                c.RA = 2149037992u;
                SoTN_main.rand(c,m);
                long temp2_hi = unchecked((long)(int)c.V0 * (int)c.FP);
                unchecked { c.LO = (uint)temp2_hi; }
                unchecked { c.HI = (uint)(temp2_hi >> 32); }
                c.V1 = unchecked((uint)((int)c.V0 >> 31));
                c.T1 = mem.ReadU16(unchecked(c.SP + 16));
                c.A0 = c.HI;
                c.A0 = unchecked((uint)((int)c.A0 >> 2));
                c.A0 = unchecked(c.A0 - c.V1);
                c.V1 = c.A0 << 1;
                c.V1 = unchecked(c.V1 + c.A0);
                c.V1 = c.V1 << 3;
                c.V0 = unchecked(c.V0 - c.V1);
                c.S1 = unchecked(c.T1 + c.V0);
                c.RA = 2149038040u;
                SoTN_main.rand(c,m);
                c.V1 = 954400768u;
                c.V1 = c.V1 | 36409;
                long temp3_hi = unchecked((long)(int)c.V0 * (int)c.V1);
                unchecked { c.LO = (uint)temp3_hi; }
                unchecked { c.HI = (uint)(temp3_hi >> 32); }
                c.V1 = unchecked((uint)((int)c.V0 >> 31));
                c.A0 = c.HI;
                c.A0 = unchecked((uint)((int)c.A0 >> 2));
                c.A0 = unchecked(c.A0 - c.V1);
                c.V1 = c.A0 << 3;
                c.V1 = unchecked(c.V1 + c.A0);
                c.V1 = c.V1 << 1;
                c.V0 = unchecked(c.V0 - c.V1);
                c.V0 = unchecked(c.S7 + c.V0);
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU16(unchecked(c.V1 + 13292));
                
                if(c.V1 != 0)
                {
                    c.A0 = unchecked(c.V0 - 9);
                }
                else
                {
                    c.A0 = unchecked(c.V0 - 9);
                    c.V1 = mem.ReadU16(unchecked(c.S3));
                    c.V0 = unchecked(c.S1 - 28);
                    goto L4;
                }
                c.V1 = mem.ReadU16(unchecked(c.S3));
                c.V0 = unchecked(c.S1 + 4);
                L4:;
                mem.WriteU16(unchecked(c.S0 + 20), unchecked((ushort)c.V0));
                mem.WriteU16(unchecked(c.S0 + 8), unchecked((ushort)c.V1));
                c.V0 = mem.ReadU16(unchecked(c.S6));
                c.V1 = mem.ReadU16(unchecked(c.S0 + 20));
                c.T1 = 2149056512u;
                c.T1 = unchecked(c.T1 - 17814);
                mem.WriteU16(unchecked(c.S0 + 22), unchecked((ushort)c.A0));
            }
            else
            {
                c.RA = 2149038168u;
                SoTN_main.rand(c,m);
                long temp3_hi = unchecked((long)(int)c.V0 * (int)c.FP);
                unchecked { c.LO = (uint)temp3_hi; }
                unchecked { c.HI = (uint)(temp3_hi >> 32); }
                c.V1 = unchecked((uint)((int)c.V0 >> 31));
                c.T1 = mem.ReadU16(unchecked(c.SP + 16));
                c.A0 = c.HI;
                c.A0 = unchecked((uint)((int)c.A0 >> 2));
                c.A0 = unchecked(c.A0 - c.V1);
                c.V1 = c.A0 << 1;
                c.V1 = unchecked(c.V1 + c.A0);
                c.V1 = c.V1 << 3;
                c.V0 = unchecked(c.V0 - c.V1);
                c.S1 = unchecked(c.T1 + c.V0);
                c.RA = 2149038216u;
                SoTN_main.rand(c,m);
                c.V1 = 954400768u;
                c.V1 = c.V1 | 36409;
                long temp4_hi = unchecked((long)(int)c.V0 * (int)c.V1);
                unchecked { c.LO = (uint)temp4_hi; }
                unchecked { c.HI = (uint)(temp4_hi >> 32); }
                c.V1 = unchecked((uint)((int)c.V0 >> 31));
                c.A0 = c.HI;
                c.A0 = unchecked((uint)((int)c.A0 >> 2));
                c.A0 = unchecked(c.A0 - c.V1);
                c.V1 = c.A0 << 3;
                c.V1 = unchecked(c.V1 + c.A0);
                c.V1 = c.V1 << 1;
                c.V0 = unchecked(c.V0 - c.V1);
                c.V0 = unchecked(c.S7 + c.V0);
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU16(unchecked(c.V1 + 13292));
                
                if(c.V1 != 0)
                {
                    c.A0 = unchecked(c.V0 - 9);
                }
                else
                {
                    c.A0 = unchecked(c.V0 - 9);
                    c.V1 = mem.ReadU16(unchecked(c.S3));
                    c.V0 = unchecked(c.S1 + 4);
                    goto L5;
                }
                c.V1 = mem.ReadU16(unchecked(c.S3));
                c.V0 = unchecked(c.S1 - 28);
                L5:;
                mem.WriteU16(unchecked(c.S0 + 20), unchecked((ushort)c.V0));
                mem.WriteU16(unchecked(c.S0 + 8), unchecked((ushort)c.V1));
                mem.WriteU16(unchecked(c.S0 + 22), unchecked((ushort)c.A0));
                c.V0 = mem.ReadU16(unchecked(c.S6));
                c.V1 = mem.ReadU16(unchecked(c.S0 + 20));
                c.T1 = 2149056512u;
                c.T1 = unchecked(c.T1 - 17814);
            }
            // Tail for records 1–31: offset 10 gets record i-1's saved offset-22 value, and the
            // new offsets 20 and 22 go into slot i. T1 + 2 + S5 addresses slot i of the second
            // array.
            mem.WriteU16(unchecked(c.S0 + 10), unchecked((ushort)c.V0));
            c.V0 = unchecked(c.T1 + 2);
            mem.WriteU16(unchecked(c.S4), unchecked((ushort)c.V1));
            c.V1 = mem.ReadU16(unchecked(c.S0 + 22));
            c.V0 = unchecked(c.S5 + c.V0);
            mem.WriteU16(c.V0, unchecked((ushort)c.V1));
            L6:;
            // Every record that just took new values moves up one state, gets a 9-update countdown
            // and has bit 3 of offset 50 cleared.
            c.V1 = mem.ReadU8(unchecked(c.S0 + 40));
            c.V0 = 9u;
            mem.WriteU8(unchecked(c.S0 + 28), unchecked((byte)c.V0));
            c.V0 = mem.ReadU16(unchecked(c.S0 + 50));
            c.V1 = unchecked(c.V1 + 1u);
            c.V0 = c.V0 & 65527u;
            mem.WriteU16(unchecked(c.S0 + 50), unchecked((ushort)c.V0));
            mem.WriteU8(unchecked(c.S0 + 40), unchecked((byte)c.V1));
            goto L8;
            L7:;
            // State 1 counts down the same byte and, at zero, moves to state 2 and sets bit 3 of
            // offset 50 again.
            c.V0 = mem.ReadU8(unchecked(c.S0 + 28));
            c.V0 = unchecked(c.V0 - 1u);
            mem.WriteU8(unchecked(c.S0 + 28), unchecked((byte)c.V0));
            c.V0 = c.V0 & 255u;
            
            if(c.V0 == 0)
            {
                c.V0 = mem.ReadU8(unchecked(c.S0 + 40));
                c.V1 = mem.ReadU16(unchecked(c.S0 + 50));
                c.V0 = unchecked(c.V0 + 1u);
                c.V1 = c.V1 | 8u;
                mem.WriteU8(unchecked(c.S0 + 40), unchecked((byte)c.V0));
                mem.WriteU16(unchecked(c.S0 + 50), unchecked((ushort)c.V1));
            }
            L8:;
            // Follows the link in the record's first word and moves every array cursor by one
            // slot. The loop always ends after 32 records, whatever their states.
            c.S0 = mem.ReadU32(c.S0);
            c.S4 = unchecked(c.S4 + 2);
            c.S6 = unchecked(c.S6 + 2);
            c.S5 = unchecked(c.S5 + 2);
            c.S2 = unchecked(c.S2 + 1);
            c.V0 = unchecked((int)c.S2 < 32 ? 1u : 0u);
            
            if(c.V0 == 0u) {
                break;
            }
            c.S3 = unchecked(c.S3 + 2);
        }
        c.S3 = unchecked(c.S3 + 2);
        L9:;
        c.RA = mem.ReadU32(unchecked(c.SP + 60));
        c.FP = mem.ReadU32(unchecked(c.SP + 56));
        c.S7 = mem.ReadU32(unchecked(c.SP + 52));
        c.S6 = mem.ReadU32(unchecked(c.SP + 48));
        c.S5 = mem.ReadU32(unchecked(c.SP + 44));
        c.S4 = mem.ReadU32(unchecked(c.SP + 40));
        c.S3 = mem.ReadU32(unchecked(c.SP + 36));
        c.S2 = mem.ReadU32(unchecked(c.SP + 32));
        c.S1 = mem.ReadU32(unchecked(c.SP + 28));
        c.S0 = mem.ReadU32(unchecked(c.SP + 24));
            c.SP = unchecked(c.SP + 64);
    }
    /// <summary>
    /// Returns at once, leaving registers and memory unchanged, as does each other empty-bodied
    /// handler in this class.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170008_w0_039(CpuContext c, IMemory m)
    {
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_8017000C_w0_039(CpuContext c, IMemory m)
    {
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170010_w0_039(CpuContext c, IMemory m)
    {
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170014_w0_039(CpuContext c, IMemory m)
    {
    }
    /// <summary>
    /// Puts 39 in V0 and changes nothing else.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetWeaponId_w0_039(CpuContext c, IMemory m)
    {
        c.V0 = 39u;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWeaponShieldSpell_w0_039(CpuContext c, IMemory m)
    {
        
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170024_w0_039(CpuContext c, IMemory m)
    {
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170028_w0_039(CpuContext c, IMemory m)
    {
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused2C_w0_039(CpuContext c, IMemory m)
    {
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused30_w0_039(CpuContext c, IMemory m)
    {
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused34_w0_039(CpuContext c, IMemory m)
    {
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused38_w0_039(CpuContext c, IMemory m)
    {
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused3C_w0_039(CpuContext c, IMemory m)
    {
    }
}
#pragma warning restore CS0060, CS0649, CS8981
