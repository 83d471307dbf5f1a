/*
 * Each call works on the entity whose pointer arrives in A0 and branches on the halfword at its
 * offset 44. A value of 0 gets a linked list of nodes through a called routine and fills in their
 * fields. A value of 1 advances three angle triplets, and any other value goes straight to
 * drawing. Setup falls through into the angle update and both fall through into drawing, so one
 * call can run all three. Drawing copies two halfwords from memory just before the entity and
 * destroys the entity unless a third halfword there equals 24. Otherwise it uses the GTE to
 * project three rotated shapes into six list nodes, two per shape, with the stack word at SP+16 as
 * every loop's counter.
 */
using System;
using ZalriVel;using ZalriVel.Runtime;using ZalriVel.Runtime.Context;using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled{public static partial class SoTN_rcen{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static void func_801ABD24(CpuContext c, IMemory m){PSMemory mem=(PSMemory)(object)m;
        // Prologue: reserves a 104-byte frame and saves RA, FP and S0–S7 so the shared epilogue
        // can restore them; S6 keeps the entity pointer for the whole method.
        c.SP=c.SP-104;
        mem.WriteU32(c.SP+88,c.S6);
        c.S6=c.A0;
        mem.WriteU32(c.SP+100,c.RA);
        mem.WriteU32(c.SP+96,c.FP);
        mem.WriteU32(c.SP+92,c.S7);
        mem.WriteU32(c.SP+84,c.S5);
        mem.WriteU32(c.SP+80,c.S4);
        mem.WriteU32(c.SP+76,c.S3);
        mem.WriteU32(c.SP+72,c.S2);
        mem.WriteU32(c.SP+68,c.S1);
        mem.WriteU32(c.SP+64,c.S0);
        // The step halfword: 0 runs setup, 1 jumps to the angle update, and any other value jumps
        // to drawing.
        c.V1=(uint)mem.ReadU16(c.S6+44);
        if(c.V1==((uint)0))
        {
            c.V0=1;
        }
        else
        {
            c.V0=1;
            if(c.V1!=c.V0)
            {
                goto L_801ABEEC;
            }
            goto L_801ABDF8;
        }
        c.A0=2149056512;
        c.A0=c.A0+1320;
        c.RA=2149236100;
        // The first setup call takes a fixed pointer in A0; its return value is overwritten before
        // use.
        Dispatcher.Call(c,m,2149205396);
        // Calls through a function pointer read from a global with A0=4 and A1=48; the low 16 bits
        // of the result, sign-extended, serve as an index, and -1 means failure.
        c.A0=4;
        c.V0=2147745792;
        c.V0=mem.ReadU32(c.V0-14408);
        c.A1=48;
        c.RA=2149236124;
        Dispatcher.Call(c,m,c.V0);
        c.V0=c.V0<<16;
        c.A0=(uint)(((Int32)((int)(c.V0)))>>16);
        c.V0=uint.MaxValue;
        if(c.A0!=c.V0)
        {
            c.V0=c.A0<<1;
        }
        else
        {
            c.V0=c.A0<<1;
            // On failure the step stays 0 and the method returns at once, so setup runs again on
            // the next call.
            mem.WriteU16(c.S6+44,(ushort)0);
            goto L_Epilogue;
        }
        // Multiplies the index by 52 with shifts and adds: 2A+A=3A, then ×4 gives 12A, +A gives
        // 13A, and ×4 gives 52A. Index 2 therefore selects the node 104 bytes past the table base.
        c.V0=c.V0+c.A0;
        c.V0=c.V0<<2;
        c.V0=c.V0+c.A0;
        c.V0=c.V0<<2;
        c.V1=2148007936;
        c.V1=c.V1+28652;
        c.S2=c.V0+c.V1;
        c.V0=mem.ReadU32(c.S6+52);
        c.V1=8388608;
        // The index goes to offset 100 and the node pointer to offset 124, where the draw loop
        // later reads the list head.
        mem.WriteU32(c.S6+100,c.A0);
        mem.WriteU32(c.S6+124,c.S2);
        // Bit 0x800000 is set in the flags word at offset 52 whether or not the list is empty.
        c.V0=c.V0|c.V1;
        if(c.S2==((uint)0))
        {
            mem.WriteU32(c.S6+52,c.V0);
        }
        else
        {
            mem.WriteU32(c.S6+52,c.V0);
            c.A1=21;
            c.A0=513;
            c.V1=8;
            // Follows the next pointer at node offset 0, setting halfwords 26=21, 14=513 and 50=8
            // and copying the entity's halfword at 36 into offset 38 of every node; a null head
            // skips the walk.
            do
            {
                Interrupts.Poll(c,m);
                mem.WriteU16(c.S2+26,(ushort)c.A1);
                mem.WriteU16(c.S2+14,(ushort)c.A0);
                c.V0=mem.ReadU16(c.S6+36);
                mem.WriteU16(c.S2+50,(ushort)c.V1);
                mem.WriteU16(c.S2+38,(ushort)c.V0);
                c.S2=mem.ReadU32(c.S2+0);
            } while(c.S2!=((uint)0));
        }
// Angle update: three 8-byte records at entity offsets 132, 140 and 148 each get three signed
// halfword deltas added, read from a global table that also uses an 8-byte stride.
L_801ABDF8:
        c.V0=2149056512;
        c.V0=mem.ReadU32(c.V0+1676);
        c.S5=2149056512;
        c.S5=c.S5+5768;
        // When bit 4 of the global word is set, each delta is halved before it is added.
        c.V0=c.V0&4;
        if(c.V0==((uint)0))
        {
            c.FP=c.S6+132;
        }
        else
        {
            c.FP=c.S6+132;
            mem.WriteU32(c.SP+16,0);
            c.A1=c.S5+4;
            c.A0=c.S6+136;
            while(true)
            {
                Interrupts.Poll(c,m);
                c.A3=mem.ReadU32(c.SP+16);
                c.A3=c.A3+1;
                mem.WriteU32(c.SP+16,c.A3);
                c.V0=mem.ReadU16(c.S5+0);
                c.S5=c.S5+8;
                // Signed halving that rounds toward zero: sign-extend, add the sign bit, then
                // shift right arithmetically. -3 becomes -2 and then -1, while 3 becomes 1.
                c.V0=c.V0<<16;
                c.V1=(uint)(((Int32)((int)(c.V0)))>>16);
                c.V0=c.V0>>31;
                c.V1=c.V1+c.V0;
                c.V0=mem.ReadU16(c.FP+0);
                c.V1=(uint)(((Int32)((int)(c.V1)))>>1);
                c.V0=c.V0+c.V1;
                mem.WriteU16(c.FP+0,(ushort)c.V0);
                c.V0=mem.ReadU16(c.A1-2);
                c.FP=c.FP+8;
                c.V0=c.V0<<16;
                c.V1=(uint)(((Int32)((int)(c.V0)))>>16);
                c.V0=c.V0>>31;
                c.V1=c.V1+c.V0;
                c.V0=mem.ReadU16(c.A0-2);
                c.V1=(uint)(((Int32)((int)(c.V1)))>>1);
                c.V0=c.V0+c.V1;
                mem.WriteU16(c.A0-2,(ushort)c.V0);
                c.V0=mem.ReadU16(c.A1+0);
                c.A1=c.A1+8;
                c.V0=c.V0<<16;
                c.V1=(uint)(((Int32)((int)(c.V0)))>>16);
                c.V0=c.V0>>31;
                c.V1=c.V1+c.V0;
                c.V0=mem.ReadU16(c.A0+0);
                c.V1=(uint)(((Int32)((int)(c.V1)))>>1);
                c.V0=c.V0+c.V1;
                mem.WriteU16(c.A0+0,(ushort)c.V0);
                c.V0=(((int)(c.A3))<((int)(3)))?1u:0u;
                if(c.V0==((uint)0)) break;
                c.A0=c.A0+8;
            }
            c.A0=c.A0+8;
            goto L_801ABEEC;
        }
        // This path adds the full delta; each sum wraps at 16 bits when stored.
        mem.WriteU32(c.SP+16,0);
        c.A1=c.S5+4;
        c.A0=c.S6+136;
        while(true)
        {
            Interrupts.Poll(c,m);
            c.T0=mem.ReadU32(c.SP+16);
            c.T0=c.T0+1;
            mem.WriteU32(c.SP+16,c.T0);
            c.V0=mem.ReadU16(c.FP+0);
            c.V1=mem.ReadU16(c.S5+0);
            c.S5=c.S5+8;
            c.V0=c.V0+c.V1;
            mem.WriteU16(c.FP+0,(ushort)c.V0);
            c.V0=mem.ReadU16(c.A0-2);
            c.V1=mem.ReadU16(c.A1-2);
            c.FP=c.FP+8;
            c.V0=c.V0+c.V1;
            mem.WriteU16(c.A0-2,(ushort)c.V0);
            c.V0=mem.ReadU16(c.A0+0);
            c.V1=mem.ReadU16(c.A1+0);
            c.A1=c.A1+8;
            c.V0=c.V0+c.V1;
            mem.WriteU16(c.A0+0,(ushort)c.V0);
            c.V0=(((int)(c.T0))<((int)(3)))?1u:0u;
            if(c.V0==((uint)0)) break;
            c.A0=c.A0+8;
        }
        c.A0=c.A0+8;
// Copies the halfwords 182 and 186 bytes before the entity into its offsets 6 and 2; these become
// the geometry offset below.
L_801ABEEC:
        c.V1=mem.ReadU16(c.S6-182);
        c.V0=mem.ReadU16(c.S6-186);
        mem.WriteU16(c.S6+6,(ushort)c.V1);
        // The halfword 150 bytes before the entity must equal 24; otherwise the entity is
        // destroyed and nothing is drawn.
        c.V1=mem.ReadU16(c.S6-150);
        mem.WriteU16(c.S6+2,(ushort)c.V0);
        c.V0=24;
        if(c.V1==c.V0)
        {
            c.A2=528482304;
        }
        else
        {
            c.A2=528482304;
            c.A0=c.S6;
            c.RA=2149236592;
            DestroyEntity_rcen(c,m);
            goto L_Epilogue;
        }
        // Fixed addresses used below: base|16 holds the rotation matrix (kept at SP+24), base|4
        // receives each average depth (kept at SP+40), and base|56 and base|48 hold the two
        // computed vertices in S5 and S7.
        c.A2=c.A2|16;
        c.FP=c.S6+132;
        c.A3=528482304;
        c.A3=c.A3|4;
        // Sets the projection distance to 512 through SetGeomScreen.
        c.A0=512;
        mem.WriteU32(c.SP+24,c.A2);
        mem.WriteU32(c.SP+40,c.A3);
        c.RA=2149236632;
        SoTN_main.SetGeomScreen(c,m);
        // Per-shape tables, each advanced once per iteration. SP+32 and SP+56 walk 16-byte records
        // of four vertex pointers: SP+32 reads offset 0, and SP+56 starts at offset 12, so -8, -4
        // and 0 reach offsets 4, 8 and 12. SP+48 and S4 (SP+48 plus 3) walk 12-byte records
        // holding bytes 0–4 and 6, a signed size at 8 and a delta at 10.
        c.T0=2149056512;
        c.T0=c.T0+5720;
        c.S5=528482304;
        c.S5=c.S5|56;
        c.S7=528482304;
        c.S7=c.S7|48;
        c.A2=2149056512;
        c.A2=c.A2+5588;
        c.S4=c.A2+3;
        mem.WriteU32(c.SP+32,c.T0);
        mem.WriteU32(c.SP+48,c.A2);
        mem.WriteU32(c.SP+16,0);
        // The screen offset comes from the signed halfwords just copied to offsets 2 and 6.
        c.A0=(uint)(Int32)(short)mem.ReadU16(c.S6+2);
        c.A1=(uint)(Int32)(short)mem.ReadU16(c.S6+6);
        c.A3=c.T0+12;
        mem.WriteU32(c.SP+56,c.A3);
        c.RA=2149236700;
        SoTN_main.SetGeomOffset(c,m);
        // Translation (0,0,512) is written as three words at base+40, merged into the matrix and
        // loaded once. Inside the loop only rotation registers 0–4 change, so this translation
        // holds for all three shapes.
        c.A0=528482304;
        c.A0=c.A0|16;
        c.A1=528482304;
        c.V0=512;
        c.At=528482304;
        mem.WriteU32(c.At+40,0);
        c.At=528482304;
        mem.WriteU32(c.At+44,0);
        c.At=528482304;
        mem.WriteU32(c.At+48,c.V0);
        c.A1=c.A1|40;
        c.RA=2149236748;
        SoTN_main.TransMatrix(c,m);
        c.A0=528482304;
        c.A0=c.A0|16;
        c.RA=2149236760;
        SoTN_main.SetTransMatrix(c,m);
        // List head saved during setup; each iteration uses two nodes through their next pointers,
        // six in all.
        c.S2=mem.ReadU32(c.S6+124);
        while(true)
        {
            Interrupts.Poll(c,m);
            c.A1=mem.ReadU32(c.SP+24);
            c.A0=c.FP;
            c.RA=2149236776;
            // Builds the rotation matrix from the current angle record and copies its five packed
            // words into GTE control registers 0–4.
            SoTN_main.RotMatrix(c,m);
            c.T0=mem.ReadU32(c.SP+24);
            c.T4=mem.ReadU32(c.T0+0);
            c.T5=mem.ReadU32(c.T0+4);
            Gte.WriteControl(0,c.T4,2149236792);
            Gte.WriteControl(1,c.T5,2149236796);
            c.T4=mem.ReadU32(c.T0+8);
            c.T5=mem.ReadU32(c.T0+12);
            c.T6=mem.ReadU32(c.T0+16);
            Gte.WriteControl(2,c.T4,2149236812);
            Gte.WriteControl(3,c.T5,2149236816);
            Gte.WriteControl(4,c.T6,2149236820);
            // Third angle masked to 0–4095, one full turn. Values in [0,512), [1536,2560) and
            // [3584,4096) take the path below; [512,1536) and [2560,3584) jump to L_801AC2F0.
            c.V0=mem.ReadU16(c.FP+4);
            c.V1=c.V0&4095;
            c.A0=c.V1;
            c.V0=(((int)(c.A0))<((int)(512)))?1u:0u;
            if(c.V0!=((uint)0))
            {
                c.S0=c.V1;
            }
            else
            {
                c.S0=c.V1;
                c.V0=c.V1-1536;
                c.V0=(c.V0<1024)?1u:0u;
                if(c.V0!=((uint)0))
                {
                    c.V0=(((int)(c.A0))<((int)(3584)))?1u:0u;
                }
                else
                {
                    c.V0=(((int)(c.A0))<((int)(3584)))?1u:0u;
                    if(c.V0!=((uint)0))
                    {
                        goto L_801AC2F0;
                    }
                }
            }
            // Path A: S3 is the record's size minus 1, and S1 = S3·sin/cos of the angle, which is
            // S3 times its tangent. The angle ranges keep the cosine argument within 512 of 0 or
            // 2048, so the divisor's magnitude stays at least about 0.7·4096.
            c.V0=(uint)(Int32)(short)mem.ReadU16(c.S4+5);
            c.A0=c.S0;
            c.S3=c.V0-1;
            c.RA=2149236892;
            SoTN_main.rsin(c,m);
            c.A0=c.S0;
            c.S0=c.V0;
            c.RA=2149236904;
            SoTN_main.rcos(c,m);
            // Signed 64-bit multiply; only LO feeds the division.
            long productA=(long)((int)c.S3)*(long)((int)c.S0);c.LO=(uint)productA;c.HI=(uint)(productA>>32);
            c.V1=c.LO;
            // MIPS-style signed division: a zero divisor leaves LO and HI unchanged and calls
            // Bios.Break, and INT_MIN divided by -1 yields INT_MIN and also calls Break.
            if(c.V0!=((uint)0))
            {
                if(c.V1==((uint)2147483648) && c.V0==uint.MaxValue)
                {
                    c.LO=2147483648;
                    c.HI=((uint)0);
                }
                else
                {
                    c.LO=(uint)(((int)c.V1)/((int)c.V0));
                    c.HI=(uint)(((int)c.V1)%((int)c.V0));
                }
            }
            if(c.V0==((uint)0)) Bios.Break(c,m);
            c.At=4294967295;
            if(c.V0!=c.At)
            {
                c.At=2147483648;
            }
            else
            {
                c.At=2147483648;
                if(c.V1==c.At)
                {
                    Bios.Break(c,m);
                }
            }
            c.S1=c.LO;
            // Vertex S5 is (S3, -S1, 0) and vertex S7 is (-S3, S1, 0), mirrored through the
            // origin. With S3=64 at angle 0 they are (64,0,0) and (-64,0,0).
            mem.WriteU16(c.S5+0,(ushort)c.S3);
            mem.WriteU16(c.S5+4,(ushort)0);
            c.V0=0-c.S1;
            mem.WriteU16(c.S5+2,(ushort)c.V0);
            c.V0=0-c.S3;
            mem.WriteU16(c.S7+0,(ushort)c.V0);
            c.V0=c.S1;
            mem.WriteU16(c.S7+2,(ushort)c.V0);
            mem.WriteU16(c.S7+4,(ushort)0);
            // First node: vertices from record offsets 0 and 4 plus S7 go through RTPT, and their
            // screen XY words land at node offsets 8, 20 and 32. S5 then goes through RTPS, and
            // its XY from SXY2 lands at 44.
            c.A2=mem.ReadU32(c.SP+32);
            c.A3=mem.ReadU32(c.A2+0);
            c.A2=mem.ReadU32(c.SP+56);
            c.A2=mem.ReadU32(c.A2-8);
            uint gteInA0=mem.ReadU32(c.A3+0);Gte.Write(0,gteInA0);
            uint gteInA1=mem.ReadU32(c.A3+4);Gte.Write(1,gteInA1);
            uint gteInA2=mem.ReadU32(c.A2+0);Gte.Write(2,gteInA2);
            uint gteInA3=mem.ReadU32(c.A2+4);Gte.Write(3,gteInA3);
            uint gteInA4=mem.ReadU32(c.S7+0);Gte.Write(4,gteInA4);
            uint gteInA5=mem.ReadU32(c.S7+4);Gte.Write(5,gteInA5);
            Gte.Rtpt(12,false);uint sxyA0=Gte.Read(12);
            mem.WriteU32(c.S2+8,sxyA0);
            uint sxyA1=Gte.Read(13);
            mem.WriteU32(c.S2+20,sxyA1);
            uint sxyA2=Gte.Read(14);
            mem.WriteU32(c.S2+32,sxyA2);
            uint gteInA6=mem.ReadU32(c.S5+0);Gte.Write(0,gteInA6);
            uint gteInA7=mem.ReadU32(c.S5+4);Gte.Write(1,gteInA7);
            Gte.Rtps(12,false);
            c.V0=c.S2+44;
            uint sxyA3=Gte.Read(14);
            mem.WriteU32(c.V0,sxyA3);
            // AVSZ4 averages the four depths into OTZ (data register 7), which is written to
            // base|4 and read back. If it is below 128, node offset 38 gets the entity's halfword
            // at 36 plus the record's delta; otherwise it gets the difference.
            Gte.Avsz4();
            c.A3=mem.ReadU32(c.SP+40);
            uint otzA=Gte.Read(7);
            mem.WriteU32(c.A3,otzA);
            c.V0=mem.ReadU32(c.A3);
            c.T0=((uint)0)|0x80;
            c.V0=c.T0-c.V0;
            if((int)(c.V0)>0)
            {
                c.V0=mem.ReadU16(c.S6+36);
                c.V1=mem.ReadU16(c.S4+7);
                c.V0=c.V0+c.V1;
            }
            else
            {
                c.V0=mem.ReadU16(c.S6+36);
                c.V1=mem.ReadU16(c.S4+7);
                c.V0=c.V0-c.V1;
            }
            mem.WriteU16(c.S2+38,(ushort)c.V0);
            // Byte pairs 12/13, 24/25, 36/37 and 48/49 belong to the four vertices. Record bytes
            // 0, 1 and 2 are copied in, while bytes 37 and 49 add the low byte of S1 or -S1 to
            // record byte 6, wrapping modulo 256.
            c.A2=mem.ReadU32(c.SP+48);
            c.V0=mem.ReadU8(c.A2+0);
            mem.WriteU8(c.S2+36,(byte)c.V0);
            mem.WriteU8(c.S2+12,(byte)c.V0);
            c.V0=mem.ReadU8(c.S4-1);
            mem.WriteU8(c.S2+48,(byte)c.V0);
            mem.WriteU8(c.S2+24,(byte)c.V0);
            c.V0=mem.ReadU8(c.S4-2);
            mem.WriteU8(c.S2+25,(byte)c.V0);
            mem.WriteU8(c.S2+13,(byte)c.V0);
            c.V0=mem.ReadU8(c.S4+3);
            c.V1=mem.ReadU8(c.S7+2);
            c.V0=c.V0+c.V1;
            mem.WriteU8(c.S2+37,(byte)c.V0);
            c.V0=mem.ReadU8(c.S4+3);
            c.V1=mem.ReadU8(c.S5+2);
            c.A3=2;
            // The halfword at node offset 50 becomes 2 for every drawn node, replacing the 8
            // written during setup.
            mem.WriteU16(c.S2+50,(ushort)c.A3);
            c.V0=c.V0+c.V1;
            mem.WriteU8(c.S2+49,(byte)c.V0);
            // Second node: S7, S5 and record offset 8 go through RTPT, and record offset 12
            // through RTPS. The same depth rule follows, and record byte 3 is stored at 49 and 37
            // in the shared tail.
            c.T0=mem.ReadU32(c.SP+56);
            c.S2=mem.ReadU32(c.S2+0);
            c.T0=mem.ReadU32(c.T0-4);
            uint gteInB0=mem.ReadU32(c.S7+0);Gte.Write(0,gteInB0);
            uint gteInB1=mem.ReadU32(c.S7+4);Gte.Write(1,gteInB1);
            uint gteInB2=mem.ReadU32(c.S5+0);Gte.Write(2,gteInB2);
            uint gteInB3=mem.ReadU32(c.S5+4);Gte.Write(3,gteInB3);
            uint gteInB4=mem.ReadU32(c.T0+0);Gte.Write(4,gteInB4);
            uint gteInB5=mem.ReadU32(c.T0+4);Gte.Write(5,gteInB5);
            Gte.Rtpt(12,false);uint sxyB0=Gte.Read(12);
            mem.WriteU32(c.S2+8,sxyB0);
            uint sxyB1=Gte.Read(13);
            mem.WriteU32(c.S2+20,sxyB1);
            uint sxyB2=Gte.Read(14);
            mem.WriteU32(c.S2+32,sxyB2);
            c.A2=mem.ReadU32(c.SP+56);
            c.A2=mem.ReadU32(c.A2+0);
            uint gteInB6=mem.ReadU32(c.A2+0);Gte.Write(0,gteInB6);
            uint gteInB7=mem.ReadU32(c.A2+4);Gte.Write(1,gteInB7);
            Gte.Rtps(12,false);
            c.V0=c.S2+44;
            uint sxyB3=Gte.Read(14);
            mem.WriteU32(c.V0,sxyB3);
            Gte.Avsz4();
            c.A3=mem.ReadU32(c.SP+40);
            uint otzB=Gte.Read(7);
            mem.WriteU32(c.A3,otzB);
            c.V0=mem.ReadU32(c.A3);
            c.T0=((uint)0)|0x80;
            c.V0=c.T0-c.V0;
            if((int)(c.V0)>0)
            {
                c.V0=mem.ReadU16(c.S6+36);
                c.V1=mem.ReadU16(c.S4+7);
                c.V0=c.V0+c.V1;
            }
            else
            {
                c.V0=mem.ReadU16(c.S6+36);
                c.V1=mem.ReadU16(c.S4+7);
                c.V0=c.V0-c.V1;
            }
            mem.WriteU16(c.S2+38,(ushort)c.V0);
            c.A2=mem.ReadU32(c.SP+48);
            c.V0=mem.ReadU8(c.A2+0);
            mem.WriteU8(c.S2+36,(byte)c.V0);
            mem.WriteU8(c.S2+12,(byte)c.V0);
            c.V0=mem.ReadU8(c.S4-1);
            mem.WriteU8(c.S2+48,(byte)c.V0);
            mem.WriteU8(c.S2+24,(byte)c.V0);
            c.V0=mem.ReadU8(c.S4+3);
            c.V1=mem.ReadU8(c.S7+2);
            c.V0=c.V0+c.V1;
            mem.WriteU8(c.S2+13,(byte)c.V0);
            c.V0=mem.ReadU8(c.S4+3);
            c.V1=mem.ReadU8(c.S5+2);
            c.V0=c.V0+c.V1;
            mem.WriteU8(c.S2+25,(byte)c.V0);
            c.V0=mem.ReadU8(c.S4+0);
            c.A3=2;
            mem.WriteU16(c.S2+50,(ushort)c.A3);
            goto L_801AC434;
// Path B uses the complementary angle, 1024 minus the angle, sign-extended to 16 bits: 768 gives
// 256 and 3000 gives -1976. Here S1 holds the size minus 1 and S3 = S1·tan, so the two vertex
// components swap roles.
L_801AC2F0:
            c.S0=1024;
            c.S0=c.S0-c.V1;
            c.S0=c.S0<<16;
            c.S0=(uint)(((Int32)((int)(c.S0)))>>16);
            c.S1=(uint)(Int32)(short)mem.ReadU16(c.S4+5);
            c.A0=c.S0;
            c.S1=c.S1-1;
            c.RA=2149237592;
            SoTN_main.rsin(c,m);
            c.A0=c.S0;
            c.S0=c.V0;
            c.RA=2149237604;
            SoTN_main.rcos(c,m);
            long productC=(long)((int)c.S1)*(long)((int)c.S0);c.LO=(uint)productC;c.HI=(uint)(productC>>32);
            c.V1=c.LO;
            if(c.V0!=((uint)0))
            {
                if(c.V1==((uint)2147483648) && c.V0==uint.MaxValue)
                {
                    c.LO=2147483648;
                    c.HI=((uint)0);
                }
                else
                {
                    c.LO=(uint)(((int)c.V1)/((int)c.V0));
                    c.HI=(uint)(((int)c.V1)%((int)c.V0));
                }
            }
            if(c.V0==((uint)0)) Bios.Break(c,m);
            c.At=4294967295;
            if(c.V0!=c.At)
            {
                c.At=2147483648;
            }
            else
            {
                c.At=2147483648;
                if(c.V1==c.At)
                {
                    Bios.Break(c,m);
                }
            }
            c.S3=c.LO;
            // The vertices are again (S3, -S1, 0) at S5 and (-S3, S1, 0) at S7.
            mem.WriteU16(c.S5+4,(ushort)0);
            c.V0=0-c.S1;
            mem.WriteU16(c.S5+2,(ushort)c.V0);
            c.V0=0-c.S3;
            mem.WriteU16(c.S5+0,(ushort)c.S3);
            mem.WriteU16(c.S7+0,(ushort)c.V0);
            c.V0=c.S1;
            mem.WriteU16(c.S7+2,(ushort)c.V0);
            mem.WriteU16(c.S7+4,(ushort)0);
            // First node: record offset 0, S5 and record offset 8 go through RTPT, and S7 goes
            // through RTPS.
            c.T0=mem.ReadU32(c.SP+32);
            c.A2=mem.ReadU32(c.T0+0);
            c.T0=mem.ReadU32(c.SP+56);
            c.T0=mem.ReadU32(c.T0-4);
            uint gteInC0=mem.ReadU32(c.A2+0);Gte.Write(0,gteInC0);
            uint gteInC1=mem.ReadU32(c.A2+4);Gte.Write(1,gteInC1);
            uint gteInC2=mem.ReadU32(c.S5+0);Gte.Write(2,gteInC2);
            uint gteInC3=mem.ReadU32(c.S5+4);Gte.Write(3,gteInC3);
            uint gteInC4=mem.ReadU32(c.T0+0);Gte.Write(4,gteInC4);
            uint gteInC5=mem.ReadU32(c.T0+4);Gte.Write(5,gteInC5);
            Gte.Rtpt(12,false);uint sxyC0=Gte.Read(12);
            mem.WriteU32(c.S2+8,sxyC0);
            uint sxyC1=Gte.Read(13);
            mem.WriteU32(c.S2+20,sxyC1);
            uint sxyC2=Gte.Read(14);
            mem.WriteU32(c.S2+32,sxyC2);
            uint gteInC6=mem.ReadU32(c.S7+0);Gte.Write(0,gteInC6);
            uint gteInC7=mem.ReadU32(c.S7+4);Gte.Write(1,gteInC7);
            Gte.Rtps(12,false);
            c.V0=c.S2+44;
            uint sxyC3=Gte.Read(14);
            mem.WriteU32(c.V0,sxyC3);
            Gte.Avsz4();
            c.A2=mem.ReadU32(c.SP+40);
            uint otzC=Gte.Read(7);
            mem.WriteU32(c.A2,otzC);
            c.V0=mem.ReadU32(c.A2);
            c.A3=((uint)0)|0x80;
            c.V0=c.A3-c.V0;
            if((int)(c.V0)>0)
            {
                c.V0=mem.ReadU16(c.S6+36);
                c.V1=mem.ReadU16(c.S4+7);
                c.V0=c.V0+c.V1;
            }
            else
            {
                c.V0=mem.ReadU16(c.S6+36);
                c.V1=mem.ReadU16(c.S4+7);
                c.V0=c.V0-c.V1;
            }
            mem.WriteU16(c.S2+38,(ushort)c.V0);
            // Bytes 24 and 48 here take record byte 4 plus the low byte of S3 or -S3; bytes 25 and
            // 13 take record byte 1, and bytes 37 and 49 take record byte 3.
            c.T0=mem.ReadU32(c.SP+48);
            c.V0=mem.ReadU8(c.T0+0);
            mem.WriteU8(c.S2+36,(byte)c.V0);
            mem.WriteU8(c.S2+12,(byte)c.V0);
            c.V0=mem.ReadU8(c.S4+1);
            c.V1=mem.ReadU8(c.S5+0);
            c.V0=c.V0+c.V1;
            mem.WriteU8(c.S2+24,(byte)c.V0);
            c.V0=mem.ReadU8(c.S4+1);
            c.V1=mem.ReadU8(c.S7+0);
            c.V0=c.V0+c.V1;
            mem.WriteU8(c.S2+48,(byte)c.V0);
            c.V0=mem.ReadU8(c.S4-2);
            mem.WriteU8(c.S2+25,(byte)c.V0);
            mem.WriteU8(c.S2+13,(byte)c.V0);
            c.V0=mem.ReadU8(c.S4+0);
            c.A2=2;
            mem.WriteU16(c.S2+50,(ushort)c.A2);
            mem.WriteU8(c.S2+49,(byte)c.V0);
            mem.WriteU8(c.S2+37,(byte)c.V0);
            // Second node: S5, record offset 4 and S7 go through RTPT, and record offset 12
            // through RTPS. Bytes 12 and 36 carry the S3 adjustment instead.
            c.A3=mem.ReadU32(c.SP+56);
            c.S2=mem.ReadU32(c.S2+0);
            c.A3=mem.ReadU32(c.A3-8);
            uint gteInD0=mem.ReadU32(c.S5+0);Gte.Write(0,gteInD0);
            uint gteInD1=mem.ReadU32(c.S5+4);Gte.Write(1,gteInD1);
            uint gteInD2=mem.ReadU32(c.A3+0);Gte.Write(2,gteInD2);
            uint gteInD3=mem.ReadU32(c.A3+4);Gte.Write(3,gteInD3);
            uint gteInD4=mem.ReadU32(c.S7+0);Gte.Write(4,gteInD4);
            uint gteInD5=mem.ReadU32(c.S7+4);Gte.Write(5,gteInD5);
            Gte.Rtpt(12,false);uint sxyD0=Gte.Read(12);
            mem.WriteU32(c.S2+8,sxyD0);
            uint sxyD1=Gte.Read(13);
            mem.WriteU32(c.S2+20,sxyD1);
            uint sxyD2=Gte.Read(14);
            mem.WriteU32(c.S2+32,sxyD2);
            c.T0=mem.ReadU32(c.SP+56);
            c.T0=mem.ReadU32(c.T0+0);
            uint gteInD6=mem.ReadU32(c.T0+0);Gte.Write(0,gteInD6);
            uint gteInD7=mem.ReadU32(c.T0+4);Gte.Write(1,gteInD7);
            Gte.Rtps(12,false);
            c.V0=c.S2+44;
            uint sxyD3=Gte.Read(14);
            mem.WriteU32(c.V0,sxyD3);
            Gte.Avsz4();
            c.A2=mem.ReadU32(c.SP+40);
            uint otzD=Gte.Read(7);
            mem.WriteU32(c.A2,otzD);
            c.V0=mem.ReadU32(c.A2);
            c.A3=((uint)0)|0x80;
            c.V0=c.A3-c.V0;
            if((int)(c.V0)>0)
            {
                c.V0=mem.ReadU16(c.S6+36);
                c.V1=mem.ReadU16(c.S4+7);
                c.V0=c.V0+c.V1;
            }
            else
            {
                c.V0=mem.ReadU16(c.S6+36);
                c.V1=mem.ReadU16(c.S4+7);
                c.V0=c.V0-c.V1;
            }
            mem.WriteU16(c.S2+38,(ushort)c.V0);
            c.V0=mem.ReadU8(c.S4+1);
            c.V1=mem.ReadU8(c.S5+0);
            c.V0=c.V0+c.V1;
            mem.WriteU8(c.S2+12,(byte)c.V0);
            c.V0=mem.ReadU8(c.S4+1);
            c.V1=mem.ReadU8(c.S7+0);
            c.V0=c.V0+c.V1;
            mem.WriteU8(c.S2+36,(byte)c.V0);
            c.V0=mem.ReadU8(c.S4-1);
            mem.WriteU8(c.S2+48,(byte)c.V0);
            mem.WriteU8(c.S2+24,(byte)c.V0);
            c.V0=mem.ReadU8(c.S4-2);
            mem.WriteU8(c.S2+25,(byte)c.V0);
            mem.WriteU8(c.S2+13,(byte)c.V0);
            c.V0=mem.ReadU8(c.S4+0);
            c.T0=2;
            mem.WriteU16(c.S2+50,(ushort)c.T0);
// Shared tail: stores record byte 3 at 49 and 37 and moves to the next node. It then steps the
// angle record by 8, the byte record by 12 and both pointer records by 16.
L_801AC434:
            mem.WriteU8(c.S2+49,(byte)c.V0);
            mem.WriteU8(c.S2+37,(byte)c.V0);
            c.S2=mem.ReadU32(c.S2+0);
            c.FP=c.FP+8;
            c.S4=c.S4+12;
            c.A2=mem.ReadU32(c.SP+16);
            c.A3=mem.ReadU32(c.SP+56);
            c.T0=mem.ReadU32(c.SP+32);
            c.A2=c.A2+1;
            mem.WriteU32(c.SP+16,c.A2);
            c.A2=mem.ReadU32(c.SP+48);
            c.A3=c.A3+16;
            mem.WriteU32(c.SP+56,c.A3);
            c.A3=mem.ReadU32(c.SP+16);
            c.T0=c.T0+16;
            mem.WriteU32(c.SP+32,c.T0);
            c.A2=c.A2+12;
            // The loop ends once the counter reaches 3; SP+48 is stored inside the loop or just
            // after the exit.
            c.V0=(((int)(c.A3))<((int)(3)))?1u:0u;
            if(c.V0==((uint)0)) break;
            mem.WriteU32(c.SP+48,c.A2);
        }
        mem.WriteU32(c.SP+48,c.A2);
// Epilogue: restores the saved registers and frees the 104-byte frame. Every return path passes
// through here, including the early exits after a failed setup or a destroy.
L_Epilogue:
        c.RA=mem.ReadU32(c.SP+100);
        c.FP=mem.ReadU32(c.SP+96);
        c.S7=mem.ReadU32(c.SP+92);
        c.S6=mem.ReadU32(c.SP+88);
        c.S5=mem.ReadU32(c.SP+84);
        c.S4=mem.ReadU32(c.SP+80);
        c.S3=mem.ReadU32(c.SP+76);
        c.S2=mem.ReadU32(c.SP+72);
        c.S1=mem.ReadU32(c.SP+68);
        c.S0=mem.ReadU32(c.SP+64);
        c.SP=c.SP+104;
    }
}}
