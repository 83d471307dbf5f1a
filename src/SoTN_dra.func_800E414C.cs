using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_dra
    {
        /// <summary>
        /// Does anything only while bit 0x40 of the halfword at S1 is set. The halfword at S1+2 is
        /// a sub-step: 0 sets up and advances, 1 waits on func_80131F68, and 2 and 3 alternate. Any
        /// other value, or a counter outside 8..248 with a nonzero sub-step, returns without
        /// change.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_800E414C(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)(object)m;
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 20, c.S1);
            c.S1 = 2147745792u;
            c.S1 = c.S1 - 14584u;
            a.WriteU32(c.SP + 28, c.RA);
            a.WriteU32(c.SP + 24, c.S2);
            a.WriteU32(c.SP + 16, c.S0);
            c.V0 = a.ReadU16(c.S1);
            c.V0 = c.V0 & 64u;
            if (c.V0 == 0u)
            {
                c.A0 = 1u;
            }
            else
            {
                c.A0 = 1u;
                c.A1 = 1u;
                c.RA = 2148417924u;
                func_8010DFF0(c, m);
                c.S0 = a.ReadU16(c.S1 + 2u);
                if (c.S0 == 0u)
                {
                    c.S2 = 1u;
                }
                else
                {
                    // S2 is 1 on both paths. It is the constant compared at the branch below, and
                    // it is later stored as a flag value.
                    c.S2 = 1u;
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU16(c.V0 + 13274u);
                    c.V0 = c.V0 - 8u;
                    // Subtracting 8 and comparing unsigned accepts only 8 through 248. Anything
                    // below 8 wraps to a large number and is rejected, e.g. 5 - 8 = 0xFFFFFFFD.
                    c.V0 = (c.V0 < 241u) ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        goto block_3;
                    }
                }
                if (c.S0 == c.S2)
                {
                    c.V0 = (((int)(c.S0)) < ((int)(2u))) ? 1u : 0u;
                }
                else
                {
                    
                    c.V0 = (((int)(c.S0)) < ((int)(2u))) ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        if (c.S0 != 0u)
                        {
                            goto block_3;
                        }
                    }
                    else
                    {
                        
                        c.V0 = 2u;
                        if (c.S0 == c.V0)
                        {
                            c.V0 = 3u;
                            goto block_1;
                        }
                        
                        c.V0 = 3u;
                        if (c.S0 != c.V0)
                        {
                            goto block_3;
                        }
                        goto block_2;
                    }
                    c.A0 = 1u;
                    c.RA = 2148418036u;
                    func_800EA538(c, m);
                    c.V1 = 2147745792u;
                    // The index is sign-extended and multiplied by 10 through ((v << 2) + v) << 1,
                    // so entries are 10 bytes apart. Index 3 gives the entry at table + 30, and
                    // its halfwords at +6 and +8 are copied below.
                    c.V1 = (uint)(short)a.ReadU16(c.V1 - 14578u);
                    c.V0 = c.V1 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 1;
                    c.V1 = 2148139008u;
                    c.V1 = c.V1 + 9308u;
                    c.A1 = c.V0 + c.V1;
                    c.V0 = 2148073472u;
                    c.V0 = a.ReadU32(c.V0 + 29856u);
                    c.V1 = a.ReadU16(c.A1 + 8u);
                    c.A0 = c.V0 & 32u;
                    c.At = 2147745792u;
                    // The raw halfword is stored first. It is replaced by the copy with bit 0x20
                    // flipped only when bit 0x20 of the word at +29856 is set, e.g. 0x0061 becomes
                    // 0x0041. The same rule applies to the second field.
                    a.WriteU16(c.At - 14576u, (ushort)(c.V1));
                    if (c.A0 == 0u)
                    {
                        c.V0 = c.V1 ^ 32u;
                    }
                    else
                    {
                        c.V0 = c.V1 ^ 32u;
                        c.At = 2147745792u;
                        a.WriteU16(c.At - 14576u, (ushort)(c.V0));
                    }
                    c.V0 = a.ReadU16(c.A1 + 6u);
                    c.At = 2147745792u;
                    a.WriteU16(c.At - 14574u, (ushort)(c.V0));
                    if (c.A0 == 0u)
                    {
                        c.V0 = c.V0 ^ 32u;
                    }
                    else
                    {
                        c.V0 = c.V0 ^ 32u;
                        c.At = 2147745792u;
                        a.WriteU16(c.At - 14574u, (ushort)(c.V0));
                    }
                    c.A0 = 128u;
                    c.RA = 2148418148u;
                    PlaySfx(c, m);
                    c.V1 = a.ReadU16(c.S1);
                    c.V0 = 64u;
                    c.At = 2148073472u;
                    a.WriteU32(c.At + 31016u, c.S2);
                    // This is exact equality, so 0x8000 is chosen only when the halfword at S1 is
                    // exactly 64, and any extra bit selects 0x2000. The 24 is written on both
                    // paths.
                    if (c.V1 != c.V0)
                    {
                        c.V0 = 24u;
                    }
                    else
                    {
                        
                        c.V0 = 24u;
                        c.At = 2147942400u;
                        a.WriteU32(c.At + 12028u, c.V0);
                        c.V0 = 32768u;
                        goto block_0;
                    }
                    c.At = 2147942400u;
                    a.WriteU32(c.At + 12028u, c.V0);
                    c.V0 = 8192u;
                    block_0:
                    c.At = 2147942400u;
                    a.WriteU32(c.At + 12020u, c.V0);
                    c.V1 = 2147745792u;
                    c.V1 = c.V1 - 14582u;
                    c.V0 = a.ReadU16(c.V1);
                    c.V0 = c.V0 + 1u;
                    // Advances the sub-step from 0 to 1, so the setup above runs once each time
                    // the sub-step is 0.
                    a.WriteU16(c.V1, (ushort)(c.V0));
                    goto block_3;
                }
                c.RA = 2148418244u;
                func_80131F68(c, m);
                // A nonzero result leaves the sub-step at 1, so this step repeats on each call
                // until the call returns zero.
                if (c.V0 != 0u)
                {
                    goto block_3;
                }
                c.V0 = 2148073472u;
                c.V0 = a.ReadU32(c.V0 + 30892u);
                if (c.V0 == 0u)
                {
                    c.V0 = 32771u;
                }
                else
                {
                    
                    c.V0 = 32771u;
                    c.At = 2147942400u;
                    a.WriteU32(c.At - 15464u, c.S0);
                    c.At = 2147942400u;
                    a.WriteU32(c.At - 17668u, c.V0);
                }
                c.V0 = a.ReadU16(c.S1 + 2u);
                c.V1 = 2147745792u;
                // Read as a signed halfword, so the 32-bit copy at +31000 is sign-extended, e.g.
                // 0xFFFF is stored as 0xFFFFFFFF.
                c.V1 = (uint)(short)a.ReadU16(c.V1 - 14576u);
                c.V0 = c.V0 + 1u;
                c.At = 2148073472u;
                a.WriteU32(c.At + 31000u, c.V1);
                a.WriteU16(c.S1 + 2u, (ushort)(c.V0));
                goto block_3;
                block_1:
                c.V0 = 2148073472u;
                c.V0 = a.ReadU32(c.V0 + 30892u);
                if (c.V0 == 0u)
                {
                    c.V0 = 64u;
                    goto block_3;
                }
                c.V0 = 64u;
                c.V1 = a.ReadU16(c.S1);
                if (c.V1 == c.V0)
                {
                    c.V0 = 2147942400u;
                    // In step 2, a value of 64 acts only while the counter is below 120, and 65
                    // acts only from 137 up. Step 3 uses the opposite pairing. Counter values 120
                    // through 136 trigger neither.
                    c.V0 = (uint)(short)a.ReadU16(c.V0 + 13274u);
                    c.V0 = ((int)(c.V0) < 120) ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        
                        c.RA = 2148418388u;
                        func_801073C0(c, m);
                        c.V0 = 3u;
                        c.At = 2147942400u;
                        a.WriteU32(c.At - 17668u, c.V0);
                        c.V0 = a.ReadU16(c.S1 + 2u);
                        c.V1 = 2147745792u;
                        c.V1 = (uint)(short)a.ReadU16(c.V1 - 14576u);
                        c.At = 2147942400u;
                        a.WriteU32(c.At - 15464u, c.S2);
                        c.V0 = c.V0 + 1u;
                        c.At = 2148073472u;
                        a.WriteU32(c.At + 31000u, c.V1);
                        a.WriteU16(c.S1 + 2u, (ushort)(c.V0));
                    }
                }
                c.V1 = 2147745792u;
                // This reads memory again rather than reusing V1, because the call in the branch
                // above may have run first.
                c.V1 = a.ReadU16(c.V1 - 14584u);
                c.V0 = 65u;
                if (c.V1 != c.V0)
                {
                    goto block_3;
                }
                c.V0 = 2147942400u;
                c.V0 = (uint)(short)a.ReadU16(c.V0 + 13274u);
                c.V0 = ((int)(c.V0) < 137) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    goto block_3;
                }
                c.RA = 2148418488u;
                func_801073C0(c, m);
                c.V0 = 1u;
                c.At = 2147942400u;
                a.WriteU32(c.At - 15464u, c.V0);
                c.V0 = 3u;
                c.At = 2147942400u;
                a.WriteU32(c.At - 17668u, c.V0);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU16(c.V0 - 14582u);
                c.V1 = 2147745792u;
                c.V1 = (uint)(short)a.ReadU16(c.V1 - 14576u);
                c.V0 = c.V0 + 1u;
                c.At = 2148073472u;
                a.WriteU32(c.At + 31000u, c.V1);
                c.At = 2147745792u;
                a.WriteU16(c.At - 14582u, (ushort)(c.V0));
                goto block_3;
                block_2:
                c.V0 = 2148073472u;
                c.V0 = a.ReadU32(c.V0 + 30892u);
                if (c.V0 == 0u)
                {
                    c.V0 = 64u;
                }
                else
                {
                    c.V0 = 64u;
                    c.V1 = a.ReadU16(c.S1);
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 2147942400u;
                        c.V0 = (uint)(short)a.ReadU16(c.V0 + 13274u);
                        c.V0 = ((int)(c.V0) < 137) ? 1u : 0u;
                        if (c.V0 == 0u)
                        {
                            
                            c.RA = 2148418624u;
                            func_801073C0(c, m);
                            c.V1 = 2147745792u;
                            c.V1 = (uint)(short)a.ReadU16(c.V1 - 14574u);
                            c.V0 = 2u;
                            c.At = 2147942400u;
                            a.WriteU32(c.At - 15464u, c.S2);
                            c.At = 2147942400u;
                            a.WriteU32(c.At - 17668u, c.S0);
                            // Sets the sub-step back to 2 rather than incrementing it, so steps 2
                            // and 3 alternate. Step 2 publishes the halfword at S1+8, and step 3
                            // publishes the one at S1+10.
                            a.WriteU16(c.S1 + 2u, (ushort)(c.V0));
                            c.At = 2148073472u;
                            a.WriteU32(c.At + 31000u, c.V1);
                        }
                    }
                    c.V1 = 2147745792u;
                    c.V1 = a.ReadU16(c.V1 - 14584u);
                    c.V0 = 65u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 2147942400u;
                        c.V0 = (uint)(short)a.ReadU16(c.V0 + 13274u);
                        c.V0 = ((int)(c.V0) < 120) ? 1u : 0u;
                        if (c.V0 != 0u)
                        {
                            
                            c.RA = 2148418716u;
                            func_801073C0(c, m);
                            c.V1 = 2147745792u;
                            c.V1 = (uint)(short)a.ReadU16(c.V1 - 14574u);
                            c.V0 = 1u;
                            c.At = 2147942400u;
                            a.WriteU32(c.At - 15464u, c.V0);
                            c.V0 = 3u;
                            c.At = 2147942400u;
                            a.WriteU32(c.At - 17668u, c.V0);
                            c.V0 = 2u;
                            c.At = 2147745792u;
                            a.WriteU16(c.At - 14582u, (ushort)(c.V0));
                            c.At = 2148073472u;
                            a.WriteU32(c.At + 31000u, c.V1);
                        }
                    }
                }
            }
            // Every path ends here to restore RA and S0–S2 from the 32-byte frame. A return that
            // skipped this would leave the caller's saved registers overwritten.
            block_3:
            c.RA = a.ReadU32(c.SP + 28);
            c.S2 = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32u;
            return;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ClearBackbuffer(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)(object)m;
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16, c.RA);
            // Rectangle pointer in A0, colour 0,0,0 in A1–A3.
            c.A0 = 2148204544u;
            c.A0 = c.A0 - 12896u;
            c.A1 = 0u;
            c.A2 = 0u;
            c.A3 = 0u;
            c.RA = 2148418828u;
            SoTN_main.ClearImage(c, m);
            c.RA = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24u;
            return;
        }
#if false // Left out of the build (see README): needs LoadFileSim, itself left out
        /// <summary>
        /// Advances the word at +12384 by at most one step per call. From 100 the order is: 100
        /// sets up the display, 101 waits 110 calls, then 1 loads, then 2, 3, 4, then 5 loads, then
        /// 6 calls through a pointer. Step 0 resets and goes to 1. Values other than 0–6, 100 and
        /// 101 return without change.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void HandleTitle(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)(object)m;
            c.SP = c.SP - 48u;
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 + 12384u);
            c.A0 = 4u;
            a.WriteU32(c.SP + 40, c.RA);
            a.WriteU32(c.SP + 36, c.S1);
            if (c.V1 == c.A0)
            {
                a.WriteU32(c.SP + 32, c.S0);
            }
            else
            {
                
                a.WriteU32(c.SP + 32, c.S0);
                c.V0 = (c.V1 < 5u) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.S0 = 1u;
                }
                else
                {
                    
                    c.S0 = 1u;
                    if (c.V1 == c.S0)
                    {
                        goto block_3;
                    }
                    if (c.V1 == 0u)
                    {
                        c.V0 = 2u;
                        goto block_0;
                    }
                    
                    c.V0 = 2u;
                    if (c.V1 == c.V0)
                    {
                        // This 3 is the value block_5 stores, so step 2 moves straight to step 3
                        // with no other work.
                        c.V0 = 3u;
                        goto block_5;
                    }
                    
                    c.V0 = 3u;
                    if (c.V1 != c.V0)
                    {
                        goto block_11;
                    }
                    goto block_6;
                }
                c.V0 = 6u;
                if (c.V1 == c.V0)
                {
                    c.V0 = (c.V1 < 6u) ? 1u : 0u;
                    goto block_10;
                }
                c.V0 = (c.V1 < 6u) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = 100u;
                    goto block_7;
                }
                c.V0 = 100u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 101u;
                    goto block_1;
                }
                
                c.V0 = 101u;
                if (c.V1 != c.V0)
                {
                    goto block_11;
                }
                goto block_2;
                block_0:
                c.RA = 2148418980u;
                ClearBackbuffer(c, m);
                c.RA = 2148418988u;
                InitRenderer(c, m);
                c.RA = 2148418996u;
                DRA_InitClutIndices(c, m);
                c.RA = 2148419004u;
                HideAllBackgroundLayers(c, m);
                c.RA = 2148419012u;
                DestroyAllPrimitives(c, m);
                c.RA = 2148419020u;
                func_800EDAE4(c, m);
                c.RA = 2148419028u;
                ResetEntityArray(c, m);
                c.A0 = 0u;
                c.RA = 2148419036u;
                DestroyEntitiesFromIndex_dra(c, m);
                c.A0 = 0u;
                c.RA = 2148419044u;
                func_800EA538(c, m);
                c.RA = 2148419052u;
                ResetPendingGfxLoad(c, m);
                c.RA = 2148419060u;
                SetStageDisplayBuffer_dra(c, m);
                c.V1 = 2148073472u;
                c.V1 = a.ReadU32(c.V1 + 30892u);
                c.V0 = 69u;
                c.At = 2148073472u;
                a.WriteU32(c.At + 29856u, c.V0);
                // When the word at +30892 is nonzero, no reset wait or load is done. Instead the
                // step waits until the word at -15440 is zero. Steps 1, 5 and 101 follow the same
                // rule.
                if (c.V1 != 0u)
                {
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU32(c.V0 - 15440u);
                    if (c.V0 != 0u)
                    {
                        goto block_11;
                    }
                    c.At = 2147942400u;
                    a.WriteU32(c.At - 15464u, c.S0);
                    c.At = 2147942400u;
                    a.WriteU32(c.At - 17668u, c.S0);
                }
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 12384u);
                c.V0 = c.V0 + 1u;
                goto block_9;
                block_1:
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 - 15440u);
                if (c.V0 != 0u)
                {
                    c.A0 = c.SP + 24u;
                    goto block_11;
                }
                c.A0 = c.SP + 24u;
                c.A1 = 2149056512u;
                c.A1 = c.A1 | 20u;
                c.V0 = 640u;
                c.S0 = 256u;
                a.WriteU16(c.SP + 24, (ushort)(0u));
                a.WriteU16(c.SP + 26, (ushort)(0u));
                a.WriteU16(c.SP + 28, (ushort)(c.V0));
                a.WriteU16(c.SP + 30, (ushort)(c.S0));
                c.RA = 2148419196u;
                SoTN_main.LoadImage(c, m);
                c.A0 = c.SP + 24u;
                c.A1 = 2149056512u;
                c.A1 = c.A1 | 20u;
                // Only y changes here. The x, width 640 and height 256 written for the first load
                // are reused for the lower half.
                a.WriteU16(c.SP + 24, (ushort)(0u));
                a.WriteU16(c.SP + 26, (ushort)(c.S0));
                c.RA = 2148419220u;
                SoTN_main.LoadImage(c, m);
                c.S1 = 2147745792u;
                c.S1 = c.S1 - 13556u;
                c.A0 = c.S1;
                c.A1 = 0u;
                c.A2 = 0u;
                c.A3 = 640u;
                c.S0 = 256u;
                // The fifth argument, height 256, goes on the stack at SP+16 and is rewritten
                // before each call.
                a.WriteU32(c.SP + 16, c.S0);
                c.RA = 2148419256u;
                // Each drawing area is paired with the display area in the other half of the
                // 640x512 region: drawing at y 0 shows y 256, and the reverse. One half is drawn
                // while the other is shown.
                SoTN_main.SetDefDrawEnv(c, m);
                c.A0 = 2147811328u;
                c.A0 = c.A0 + 17152u;
                c.A1 = 0u;
                c.A2 = 256u;
                c.A3 = 640u;
                a.WriteU32(c.SP + 16, c.S0);
                c.RA = 2148419284u;
                SoTN_main.SetDefDrawEnv(c, m);
                c.A0 = c.S1 + 92u;
                c.A1 = 0u;
                c.A2 = 256u;
                c.A3 = 640u;
                a.WriteU32(c.SP + 16, c.S0);
                c.RA = 2148419308u;
                SoTN_main.SetDefDispEnv(c, m);
                c.A0 = 2147811328u;
                c.A0 = c.A0 + 17244u;
                c.A1 = 0u;
                c.A2 = 0u;
                c.A3 = 640u;
                a.WriteU32(c.SP + 16, c.S0);
                c.RA = 2148419336u;
                SoTN_main.SetDefDispEnv(c, m);
                c.A0 = 0u;
                c.RA = 2148419344u;
                // The display stays masked through this setup, and step 101 unmasks it.
                SoTN_main.SetDispMask(c, m);
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 12384u);
                c.V1 = 110u;
                c.At = 2148728832u;
                // This is the countdown for step 101. Each call decrements it once, and only the
                // call that reaches 0 moves on, so step 101 runs 110 times: calls 1–109 return
                // early. If it is already 0, the step proceeds at once.
                a.WriteU32(c.At + 25612u, c.V1);
                c.V0 = c.V0 + 1u;
                goto block_9;
                block_2:
                c.A0 = 1u;
                c.RA = 2148419380u;
                SoTN_main.SetDispMask(c, m);
                c.V0 = 2148728832u;
                c.V0 = a.ReadU32(c.V0 + 25612u);
                if (c.V0 == 0u)
                {
                    c.A1 = 0u;
                }
                else
                {
                    
                    c.A1 = 0u;
                    c.V0 = c.V0 - 1u;
                    c.At = 2148728832u;
                    a.WriteU32(c.At + 25612u, c.V0);
                    // Once this reaches 0 it stays 0. If the wait below returns early, the next
                    // call skips the countdown.
                    if (c.V0 != 0u)
                    {
                        goto block_11;
                    }
                }
                c.A0 = 2148204544u;
                c.A0 = c.A0 - 12816u;
                c.A2 = 0u;
                c.A3 = 0u;
                c.RA = 2148419440u;
                SoTN_main.ClearImage(c, m);
                c.RA = 2148419448u;
                SetStageDisplayBuffer_dra(c, m);
                c.V1 = 2148073472u;
                c.V1 = a.ReadU32(c.V1 + 30892u);
                c.V0 = 69u;
                c.At = 2148073472u;
                a.WriteU32(c.At + 29856u, c.V0);
                if (c.V1 == 0u)
                {
                    c.V0 = 1u;
                }
                else
                {
                    
                    c.V0 = 1u;
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU32(c.V0 - 15440u);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 1u;
                        goto block_11;
                    }
                    
                    c.V0 = 1u;
                    c.At = 2147942400u;
                    a.WriteU32(c.At - 15464u, c.V0);
                    c.At = 2147942400u;
                    a.WriteU32(c.At - 17668u, c.V0);
                    c.V0 = 1u;
                }
                c.At = 2147942400u;
                // Sets step 1 directly rather than incrementing. After the logo wait, the sequence
                // therefore rejoins at the load step and skips step 0's full reset.
                a.WriteU32(c.At + 12384u, c.V0);
                goto block_11;
                block_3:
                c.V0 = 2148073472u;
                c.V0 = a.ReadU32(c.V0 + 30892u);
                if (c.V0 == 0u)
                {
                    c.A0 = 2u;
                }
                else
                {
                    
                    c.A0 = 2u;
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU32(c.V0 - 15440u);
                    if (c.V0 != 0u)
                    {
                        goto block_11;
                    }
                    goto block_4;
                }
                c.A1 = 0u;
                c.RA = 2148419588u;
                LoadFileSim(c, m);
                // A negative result leaves the step at 1. The next call repeats both loads,
                // including the first even if it had succeeded.
                if (((int)(c.V0)) < 0)
                {
                    c.A0 = 0u;
                    goto block_11;
                }
                c.A0 = 0u;
                c.A1 = 0u;
                c.RA = 2148419604u;
                LoadFileSim(c, m);
                if (((int)(c.V0)) < 0)
                {
                    goto block_11;
                }
                block_4:
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 12384u);
                c.V0 = c.V0 + 1u;
                goto block_9;
                block_5:
                c.At = 2147942400u;
                a.WriteU32(c.At + 12384u, c.V0);
                goto block_11;
                block_6:
                c.At = 2147942400u;
                // A0 still holds the 4 loaded before the first comparison, so step 3 always moves
                // straight to step 4. Changing that earlier load changes this transition.
                a.WriteU32(c.At + 12384u, c.A0);
                goto block_11;
            }
            // Step 4 always advances to 5. The two words are written only when the word at +30892
            // is nonzero.
            c.V0 = 2148073472u;
            c.V0 = a.ReadU32(c.V0 + 30892u);
            if (c.V0 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                
                c.V0 = 1u;
                c.At = 2147942400u;
                a.WriteU32(c.At - 15464u, c.V0);
                c.V0 = 256u;
                c.At = 2147942400u;
                a.WriteU32(c.At - 17668u, c.V0);
            }
            c.V0 = 5u;
            c.At = 2147942400u;
            a.WriteU32(c.At + 12384u, c.V0);
            goto block_11;
            block_7:
            c.V0 = 2148073472u;
            c.V0 = a.ReadU32(c.V0 + 30892u);
            if (c.V0 == 0u)
            {
                c.A0 = 0u;
            }
            else
            {
                
                c.A0 = 0u;
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 - 15440u);
                if (c.V0 != 0u)
                {
                    goto block_11;
                }
                goto block_8;
            }
            c.A1 = 1u;
            c.RA = 2148419776u;
            LoadFileSim(c, m);
            if (((int)(c.V0)) < 0)
            {
                goto block_11;
            }
            block_8:
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 + 12384u);
            c.At = 2147745792u;
            // Cleared once, on the way from step 5 to step 6.
            a.WriteU32(c.At - 13916u, 0u);
            c.V0 = c.V0 + 1u;
            block_9:
            c.At = 2147942400u;
            a.WriteU32(c.At + 12384u, c.V0);
            goto block_11;
            block_10:
            c.V1 = 2147745792u;
            c.V1 = a.ReadU32(c.V1 - 14540u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14472u);
            }
            else
            {
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14464u);
            }
            c.RA = 2148419876u;
            // The target address depends on whether the word at -14540 equals 1, and it is called
            // through the dispatcher. Step 6 is not changed here, so this call repeats every time.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            block_11:
            c.RA = a.ReadU32(c.SP + 40);
            c.S1 = a.ReadU32(c.SP + 36);
            c.S0 = a.ReadU32(c.SP + 32);
            c.SP = c.SP + 48u;
            return;
        }
#endif
        /// <summary>
        /// Plays sound 5 when the word at -13572 is nonzero, otherwise 6. The second load of A0
        /// replaces the 5.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_800E493C(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)(object)m;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 13572u);
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16, c.RA);
            if (c.V0 != 0u)
            {
                c.A0 = 5u;
            }
            else
            {
                
                c.A0 = 5u;
                c.A0 = 6u;
            }
            c.RA = 2148419936u;
            PlaySfx(c, m);
            c.RA = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24u;
            return;
        }
        /// <summary>
        /// Writes 2 to HandleTitle's step word, so the sequence resumes at step 2 and skips step
        /// 0's reset and step 1's loads. The calls that follow perform a reset in their place.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_800E4970(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)(object)m;
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16, c.RA);
            c.A0 = 4u;
            c.RA = 2148419968u;
            SetGameState_dra(c, m);
            c.V0 = 2u;
            c.At = 2147942400u;
            a.WriteU32(c.At + 12384u, c.V0);
            c.RA = 2148419988u;
            ClearBackbuffer(c, m);
            c.RA = 2148419996u;
            SetStageDisplayBuffer_dra(c, m);
            c.RA = 2148420004u;
            DRA_InitClutIndices(c, m);
            c.A0 = 0u;
            c.RA = 2148420012u;
            DestroyEntitiesFromIndex_dra(c, m);
            c.RA = 2148420020u;
            DestroyAllPrimitives(c, m);
            c.A0 = 0u;
            c.RA = 2148420028u;
            func_800EA538(c, m);
            c.RA = 2148420036u;
            HideAllBackgroundLayers(c, m);
            c.RA = 2148420044u;
            ResetPendingGfxLoad(c, m);
            c.RA = 2148420052u;
            func_800EDAE4(c, m);
            c.A0 = 18u;
            c.RA = 2148420060u;
            PlaySfx(c, m);
            c.A0 = 11u;
            c.RA = 2148420068u;
            PlaySfx(c, m);
            // The mute comes after sounds 18 and 11 are requested and before func_800E493C, so the
            // sound that call plays comes after the mute.
            c.RA = 2148420076u;
            MuteSound(c, m);
            c.RA = 2148420084u;
            func_800E493C(c, m);
            c.RA = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24u;
            return;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_800E4A04(CpuContext c, IMemory m)
        {
            c.SP = c.SP - 16u;
            c.SP = c.SP + 16u;
            return;
        }
    }
}
