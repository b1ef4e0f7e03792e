/*
 * Runs a grid path search over 40-by-40 tiles of 32 pixels, then walks a pixel position along the
 * path it finds. Each Update call captures the start and target, expands up to Game1.astarLoop
 * nodes, and stops when the target tile is reached. LaskeSave stores scored nodes and Find chooses
 * the next node to expand. When the target is reached, ShortestPath traces parent links into the
 * waypoint list that Move follows. All search state lives in fields these methods share, so an
 * instance serves one walker at a time. Reset must clear it between searches, and Update triggers
 * that itself when the target changes or the search gives up.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace deadbuild
{
    class Astar
    {
        private int F;
        private int G;
        private int H;
        private int id;
        /// <summary>
        /// Index of the node being expanded; LaskeSave reads its G as the parent cost, so Find must
        /// set it before the next round of neighbours is saved.
        /// </summary>
        private int moveId;
        /// <summary>
        /// Running minimums for Find's scans, restarted at 5000 on each call.
        /// </summary>
        private int min;
        private int min2;
        public int TargetY;
        public int TargetX;
        private int LocX;
        private int LocY;
        public float PlayerX2;
        public float PlayerY2;
        public float StartX;
        public float StartY;
        public bool moveup;
        public bool moveleft;
        public bool moveright;
        /// <summary>
        /// Facing defaults to down, here and after every Reset.
        /// </summary>
        public bool movedown = true;
        /// <summary>
        /// Set once Find's lowest-F pick lands on the tile already being expanded; while set, Find
        /// picks only among open-list nodes.
        /// </summary>
        public bool sama;
        public bool reset;
        public bool idle = true;
        public bool goal;
        private int NodeG1;
        /// <summary>
        /// Parallel node arrays, one slot per stored tile in order of storing, with id as the next
        /// free slot. A tile is stored at most once per search because LaskeSave is only called for
        /// tiles in neither list.
        /// </summary>
        private int[] NodeF;
        private int[] NodeX;
        private int[] NodeY;
        private int[] NodeParentX;
        private int[] NodeParentY;
        private int[] NodeG;
        private int[] NodeH;
        /// <summary>
        /// Path waypoints in tile coordinates, stored target first: slot 0 is the target and slot
        /// shMax the start tile.
        /// </summary>
        private int[] nextX;
        private int[] nextY;
        private int sh;
        private int shMax;
        /// <summary>
        /// Slot in nextX/nextY of the waypoint being walked to; it counts down toward 0, the
        /// target.
        /// </summary>
        private int MovetoNode;
        public bool shReset;
        public bool initialize;
        public bool pathnotfound;
        /// <summary>
        /// Node budget for one search: 1400 for monsters, 1200 otherwise.
        /// </summary>
        private int tilelkm;

        /// <summary>
        /// Open-list flags indexed [row, column], that is [Y, X].
        /// </summary>
        bool[,] listassa;
        /// <summary>
        /// Closed-list flags, same [Y, X] indexing.
        /// </summary>
        bool[,] closedlist;

        public Astar()
        {

             // Storage is fixed at 2000 slots; Find clamps id back to the node budget, so indexes
             // stay well below that.
             NodeParentX = new int[2000];
             NodeParentY = new int[2000];
             NodeF = new int[2000];
             NodeH = new int[2000];
             NodeG = new int[2000];
             NodeX = new int[2000];
             NodeY = new int[2000];
             nextX = new int[2000];
             nextY = new int[2000];
            // The open grid is 45 by 45 but only its 40-by-40 part is ever indexed or cleared.
            listassa = new bool[45, 45];
            closedlist = new bool[40, 40];
            }

        /// <summary>
        /// PlayerX/PlayerY and TargetX2/TargetY2 are tiles, PlayerX3/PlayerY3 pixels. monster
        /// selects the larger node budget and snap-to-waypoint movement; ghost switches the
        /// passability test to collisionmap2. Movement only happens when a path exists and move is
        /// set.
        /// </summary>
        public void Update(int PlayerX,int PlayerY,int PlayerX3,int PlayerY3,int TargetX2,int TargetY2, float speed, bool move, Tilemap tilemap, bool monster, bool ghost)
        {
            // First call after Reset: start, pixel position and target all come from the caller.
            if (!initialize && !pathnotfound)
            {
                LocX = PlayerX;
                LocY = PlayerY;
                StartX = PlayerX;
                StartY = PlayerY;
                PlayerX2 = PlayerX3;
                PlayerY2 = PlayerY3;
                TargetY = TargetY2;
                TargetX = TargetX2;
            }
            else if (!initialize && pathnotfound)
            {
                // After a give-up, the fallback target Find chose is kept and only the position is
                // refreshed; clearing pathnotfound means this branch runs once per give-up.
                LocX = PlayerX;
                LocY = PlayerY;
                PlayerX2 = PlayerX3;
                PlayerY2 = PlayerY3;
                pathnotfound = false;
            }

            // Later calls skip the capture and continue the running search where it stopped.
            initialize = true;

            for (int i = 0; i < Game1.astarLoop; i++)
            {
                // Once goal is set, the remaining iterations of this call do nothing.
                if (!goal)
                {
                    if (!ghost)
                    {
                        // The current tile itself is stored if it is in neither list, which is how
                        // the start tile enters the search, saved as its own parent.
                        if (tilemap.collisionmap[LocY, LocX] <= 1 && !listassa[LocY, LocX] && !closedlist[LocY, LocX]) LaskeSave(LocX, LocY, TargetY, TargetX, LocX, LocY);

                        // A collision value above 1 blocks a tile; the bounds checks keep
                        // neighbours within rows and columns 0 to 39.
                        if (LocY > 0 && tilemap.collisionmap[LocY - 1, LocX] <= 1 && !listassa[LocY - 1, LocX] && !closedlist[LocY - 1, LocX]) LaskeSave(LocX, LocY - 1, TargetY, TargetX, LocX, LocY);
                        if (LocY < 39 && tilemap.collisionmap[LocY + 1, LocX] <= 1 && !listassa[LocY + 1, LocX] && !closedlist[LocY + 1, LocX]) LaskeSave(LocX, LocY + 1, TargetY, TargetX, LocX, LocY);
                        // A diagonal step also needs both orthogonal tiles beside it open, so
                        // paths never cut past a blocked corner.
                        if (LocX > 0 && LocY > 0 && tilemap.collisionmap[LocY - 1, LocX - 1] <= 1 && tilemap.collisionmap[LocY, LocX - 1] <= 1 && tilemap.collisionmap[LocY - 1, LocX] <= 1 && !listassa[LocY - 1, LocX - 1] && !closedlist[LocY - 1, LocX - 1]) LaskeSave(LocX - 1, LocY - 1, TargetY, TargetX, LocX, LocY);
                        if (LocY > 0 && LocX < 39 && tilemap.collisionmap[LocY - 1, LocX + 1] <= 1 && tilemap.collisionmap[LocY, LocX + 1] <= 1 && tilemap.collisionmap[LocY - 1, LocX] <= 1 && !listassa[LocY - 1, LocX + 1] && !closedlist[LocY - 1, LocX + 1]) LaskeSave(LocX + 1, LocY - 1, TargetY, TargetX, LocX, LocY);
                        if (LocX > 0 && LocY < 39 && tilemap.collisionmap[LocY + 1, LocX - 1] <= 1 && tilemap.collisionmap[LocY, LocX - 1] <= 1 && tilemap.collisionmap[LocY + 1, LocX] <= 1 && !listassa[LocY + 1, LocX - 1] && !closedlist[LocY + 1, LocX - 1]) LaskeSave(LocX - 1, LocY + 1, TargetY, TargetX, LocX, LocY);
                        if (LocY < 39 && LocX < 39 && tilemap.collisionmap[LocY + 1, LocX + 1] <= 1 && tilemap.collisionmap[LocY, LocX + 1] <= 1 && tilemap.collisionmap[LocY + 1, LocX] <= 1 && !listassa[LocY + 1, LocX + 1] && !closedlist[LocY + 1, LocX + 1]) LaskeSave(LocX + 1, LocY + 1, TargetY, TargetX, LocX, LocY);
                        if (LocX > 0 && tilemap.collisionmap[LocY, LocX - 1] <= 1 && !listassa[LocY, LocX - 1] && !closedlist[LocY, LocX - 1]) LaskeSave(LocX - 1, LocY, TargetY, TargetX, LocX, LocY);
                        if (LocX < 39 && tilemap.collisionmap[LocY, LocX + 1] <= 1 && !listassa[LocY, LocX + 1] && !closedlist[LocY, LocX + 1]) LaskeSave(LocX + 1, LocY, TargetY, TargetX, LocX, LocY);
                    }
                    else
                    {
                        // Same expansion as above, tested against collisionmap2 for ghosts.
                        if (tilemap.collisionmap2[LocY, LocX] <= 1 && !listassa[LocY, LocX] && !closedlist[LocY, LocX]) LaskeSave(LocX, LocY, TargetY, TargetX, LocX, LocY);

                        if (LocY > 0 && tilemap.collisionmap2[LocY - 1, LocX] <= 1 && !listassa[LocY - 1, LocX] && !closedlist[LocY - 1, LocX]) LaskeSave(LocX, LocY - 1, TargetY, TargetX, LocX, LocY);
                        if (LocY < 39 && tilemap.collisionmap2[LocY + 1, LocX] <= 1 && !listassa[LocY + 1, LocX] && !closedlist[LocY + 1, LocX]) LaskeSave(LocX, LocY + 1, TargetY, TargetX, LocX, LocY);
                        if (LocX > 0 && LocY > 0 && tilemap.collisionmap2[LocY - 1, LocX - 1] <= 1 && tilemap.collisionmap2[LocY, LocX - 1] <= 1 && tilemap.collisionmap2[LocY - 1, LocX] <= 1 && !listassa[LocY - 1, LocX - 1] && !closedlist[LocY - 1, LocX - 1]) LaskeSave(LocX - 1, LocY - 1, TargetY, TargetX, LocX, LocY);
                        if (LocY > 0 && LocX < 39 && tilemap.collisionmap2[LocY - 1, LocX + 1] <= 1 && tilemap.collisionmap2[LocY, LocX + 1] <= 1 && tilemap.collisionmap2[LocY - 1, LocX] <= 1 && !listassa[LocY - 1, LocX + 1] && !closedlist[LocY - 1, LocX + 1]) LaskeSave(LocX + 1, LocY - 1, TargetY, TargetX, LocX, LocY);
                        if (LocX > 0 && LocY < 39 && tilemap.collisionmap2[LocY + 1, LocX - 1] <= 1 && tilemap.collisionmap2[LocY, LocX - 1] <= 1 && tilemap.collisionmap2[LocY + 1, LocX] <= 1 && !listassa[LocY + 1, LocX - 1] && !closedlist[LocY + 1, LocX - 1]) LaskeSave(LocX - 1, LocY + 1, TargetY, TargetX, LocX, LocY);
                        if (LocY < 39 && LocX < 39 && tilemap.collisionmap2[LocY + 1, LocX + 1] <= 1 && tilemap.collisionmap2[LocY, LocX + 1] <= 1 && tilemap.collisionmap2[LocY + 1, LocX] <= 1 && !listassa[LocY + 1, LocX + 1] && !closedlist[LocY + 1, LocX + 1]) LaskeSave(LocX + 1, LocY + 1, TargetY, TargetX, LocX, LocY);
                        if (LocX > 0 && tilemap.collisionmap2[LocY, LocX - 1] <= 1 && !listassa[LocY, LocX - 1] && !closedlist[LocY, LocX - 1]) LaskeSave(LocX - 1, LocY, TargetY, TargetX, LocX, LocY);
                        if (LocX < 39 && tilemap.collisionmap2[LocY, LocX + 1] <= 1 && !listassa[LocY, LocX + 1] && !closedlist[LocY, LocX + 1]) LaskeSave(LocX + 1, LocY, TargetY, TargetX, LocX, LocY);
                    }

                Find(tilemap, monster);

                    if ((LocX == TargetX && LocY == TargetY))
                    {
                        goal = true;
                        ShortestPath();
                        // shMax is the start tile's slot, so shMax - 1 is the first tile to walk
                        // to.
                        MovetoNode = shMax - 1;
                    }
                }
            }

            if (goal && move) Move(speed, tilemap, monster, ghost);

           
            // A target that no longer matches the caller's, whether the caller changed it or Find
            // substituted a fallback, restarts the search.
            if (TargetX != TargetX2 || TargetY != TargetY2)
            {
                reset = true;
            }

            if (reset) Reset();
        }

        /// <summary>
        /// Clears search and walk state so the next Update recaptures start and target.
        /// pathnotfound, idle, PlayerX2/PlayerY2 and StartX/StartY are left alone, so a give-up
        /// survives the reset and the walker keeps its pixel position.
        /// </summary>
        private void Reset()
        {
            id = 0;

            for (int i = 0; i < 40; i++)
            {
                for (int j = 0; j < 40; j++)
                {
                    listassa[i, j] = false;
                    closedlist[i, j] = false;
                }
            }


            for (int i = 0; i < 2000; i++)
            {
                NodeF[i] = 0;
                NodeX[i] = 0;
                NodeY[i] = 0;
                NodeH[i] = 0;
                NodeG[i] = 0;
                NodeParentX[i] = 0;
                NodeParentY[i] = 0;
                nextY[i] = 0;
                nextX[i] = 0;

            }

            movedown = true;
            moveleft = false;
            moveright = false;
            moveup = false;
           
            MovetoNode = 0;
            initialize = false;
            sama = false;
            shReset = false;
            shMax = 0;
            sh = 0;
            reset = false;
            goal = false;
        }

        /// <summary>
        /// Stores tile (X, Y) as a node whose parent is (OldX, OldY) and marks it open. Note the
        /// parameter order puts TargetY before TargetX.
        /// </summary>
        public void LaskeSave(int X, int Y,int TargetY,int TargetX, int OldX, int OldY)
        {

            // H is the Manhattan distance times 10: from (5,3) to target (8,7) it is 30 + 40 = 70.
            H = Math.Abs(X - TargetX) * 10 + Math.Abs(Y - TargetY) * 10;

            // The parent's G comes from the node being expanded; Update always passes that node's
            // tile as OldX/OldY.
            NodeG1 = NodeG[moveId];

            // Orthogonal steps cost 10 and everything else 20, including the start tile saved as
            // its own parent, which therefore gets G = 20. Example: parent G 30 plus a diagonal
            // gives G 50; with H 70 that is F 120.
            if (Y < OldY && X == OldX) { G = 10 + NodeG1; }
            else if (Y > OldY && X == OldX) { G = 10 + NodeG1; }
            else if (X < OldX && Y == OldY) { G = 10 + NodeG1; }
            else if (X > OldX && Y == OldY) { G = 10 + NodeG1; }
            else { G = 20 + NodeG1; }

          

            NodeG[id] = G;
            NodeH[id] = H;
            F = G + H;
            NodeF[id] = F;
            NodeX[id] = X;
            NodeY[id] = Y;
            NodeParentX[id] = OldX;
            NodeParentY[id] = OldY;
            id++;
            listassa[Y, X] = true;
        }

        /// <summary>
        /// Chooses the next node into moveId, closes it and moves LocX/LocY onto it. It also
        /// detects a budget overrun or an empty open list, setting pathnotfound and reset and
        /// choosing a fallback target.
        /// </summary>
        public void Find(Tilemap tilemap, bool monster)
        {
 
            min = 5000;
            min2 = 5000;
            if (monster) tilelkm = 1400;
            else tilelkm = 1200;

            // The first scan takes the lowest F over every stored node, open or closed; the strict
            // test lets the earliest index win ties.
            if (!sama)
            {
                    for (int i = 0; i < id; i++)
                    {
                        if (NodeF[i] < min)
                        {
                            min = NodeF[i];
                            moveId = i;
                        }
                    }
            }

              if (LocX == NodeX[moveId] && LocY == NodeY[moveId]) { sama = true; } else { sama = false; } //jos ollaan samassa ruudussa 

              // When that pick is the tile already being expanded, the scan is redone over open
              // nodes only, keeping the current node if none is open. sama stays set on later
              // calls because moveId and LocX/LocY still agree, so the open-only scan is used
              // until Reset.
              if (sama)
              {
                  for (int i = 0; i < id; i++)
                  {
                      if (NodeF[i] < min2 && listassa[NodeY[i], NodeX[i]])
                      {
                          min2 = NodeF[i];
                          moveId = i;
                      }
                  }
              }

            // Over budget: the search gives up and retargets to the explored tile with the
            // smallest H, so the caller can head for the nearest reachable spot.
            if (id > tilelkm)
            {
                pathnotfound = true;
                // min may already hold the lowest F from the first scan, so only H values below it
                // can replace the target.
                for (int i = 0; i < id; i++)
                {
                    if (NodeH[i] < min)
                    {
                        min = NodeH[i];
                        TargetX = NodeX[i];
                        TargetY = NodeY[i];
                    }
                }
                // A fallback of (0,0) is treated as nothing found, and the tile under the current
                // position becomes the target.
                if (TargetX == 0 && TargetY == 0)
                {
                    TargetX = (int)PlayerX2 / 32;
                    TargetY = (int)PlayerY2 / 32;
                }

                // Clamping id discards nodes past the budget and keeps every index well inside the
                // 2000-slot arrays.
                id = tilelkm;
                reset = true;
            }



            // The loop breaks at the first node still open; reaching the last index without one
            // means the open list is empty, so no path exists and the same nearest-tile fallback
            // is applied.
            if (id > 1)
            {

                for (int i = 0; i < id; i++)
                {

                    if (listassa[NodeY[i], NodeX[i]])
                    {
                        break;
                    }

                    if (i == id - 1)
                    {
                        pathnotfound = true;

                        reset = true;

                        for (int j = 0; j < id; j++)
                        {
                            if (NodeH[j] < min)
                            {
                                min = NodeH[j];
                                TargetX = NodeX[j];
                                TargetY = NodeY[j];
                            }
                        }
                        if (TargetX == 0 && TargetY == 0)
                        {
                            TargetX = (int)PlayerX2 / 32;
                            TargetY = (int)PlayerY2 / 32;
                        }

                        
                    }

                }
            }
                // The chosen node leaves the open list for the closed one and becomes the tile
                // expanded next.
                listassa[NodeY[moveId],NodeX[moveId]] = false;
                closedlist[NodeY[moveId],NodeX[moveId]] = true;
                LocX = NodeX[moveId];
                LocY = NodeY[moveId];

                // No stored node means the start tile itself failed the collision test; the search
                // ends at once with goal set and the target taken from PlayerX2/PlayerY2 as they
                // are.
                if (id == 0)
                {
                    TargetX = (int)(PlayerX2);
                    TargetY = (int)(PlayerY2);
                    goal = true;
                   
                }

                if (id > tilelkm) id = 0;

            
        }
        /// <summary>
        /// Steps PlayerX2/PlayerY2 by speed toward waypoint MovetoNode and counts down toward slot
        /// 0. If that waypoint's tile is now blocked, Reset drops the path and only the target is
        /// put back in slot 0, so this call heads straight for it and the next Update searches
        /// afresh.
        /// </summary>
        public void Move(float speed,Tilemap tilemap,bool monster,bool ghost)
        {
            if (MovetoNode < 2000 && MovetoNode >= 0)
            {

                // For non-monsters the blocked check only runs on waypoints below row and column
                // 39.
                if (nextY[MovetoNode] < 39 && nextX[MovetoNode] < 39)
                    if (!monster)
                    {
                        if (tilemap.collisionmap[nextY[MovetoNode], nextX[MovetoNode]] > 1)
                        {
                            Reset();
                            nextY[0] = TargetY;
                            nextX[0] = TargetX;
                            StartX = PlayerX2;
                            StartY = PlayerY2;

                        }
                    }

                if (monster && !ghost)
                {
                    if (tilemap.collisionmap[nextY[MovetoNode], nextX[MovetoNode]] > 1)
                    {
                        Reset();
                        nextY[0] = TargetY;
                        nextX[0] = TargetX;
                        StartX = PlayerX2;
                        StartY = PlayerY2;

                    }
                }

                // Each axis moves by at most speed per call; the vertical tests run last, so their
                // flags win when both axes move.
                if (nextX[MovetoNode] * 32 < PlayerX2) { PlayerX2 -= speed; moveleft = true; moveright = false; movedown = false; moveup = false; idle = false; }
                if (nextX[MovetoNode] * 32 > PlayerX2) { PlayerX2 += speed; moveright = true; moveleft = false; movedown = false; moveup = false; idle = false;  }
                if (nextY[MovetoNode] * 32 > PlayerY2) { PlayerY2 += speed; moveup = false; movedown = true; moveright = false; moveleft = false; idle = false;  }
                if (nextY[MovetoNode] * 32 < PlayerY2) { PlayerY2 -= speed; moveup = true; movedown = false; moveright = false; moveleft = false; idle = false; }
                
                
                if (!monster)
                {
                    // Non-monsters advance only on an exact pixel match, so the position has to
                    // land exactly on the waypoint's multiple of 32; waypoints at (0,0) are
                    // skipped.
                    if (MovetoNode > 0 && ((nextY[MovetoNode] * 32 == PlayerY2 && nextX[MovetoNode] * 32 == PlayerX2))) MovetoNode--;
                    if (MovetoNode > 0 && ((nextY[MovetoNode] == 0 && nextX[MovetoNode] == 0))) MovetoNode--;

                    // Standing on the target tile stops all facing flags and marks the walker
                    // idle.
                    if (nextY[0] * 32 == PlayerY2 && nextX[0] * 32 == PlayerX2)
                    {
                        idle = true;
                        moveright = false;
                        moveleft = false;
                        moveup = false;
                        movedown = false;
                    }
                }
                if (monster)
                {
                    // Monsters snap onto the waypoint once within 1 pixel, which suits speeds that
                    // never land exactly. Example: 0.75 per call from 0 toward 32 reaches 31.5
                    // after 42 calls, is within 1, and snaps to 32.
                    Vector2 tavoite = new Vector2(nextX[MovetoNode] * 32, nextY[MovetoNode] * 32);
                    Vector2 hahmo = new Vector2(PlayerX2, PlayerY2);
                    Vector2 erotus = tavoite - hahmo;
              
                    if (MovetoNode > 0 && ((erotus.Length() <= 1)))
                    {
                        PlayerX2 = nextX[MovetoNode] * 32;
                        PlayerY2 = nextY[MovetoNode] * 32;
                        MovetoNode--;
                    }
                    // Idle only once the last waypoint is also within 1 pixel.
                    if (MovetoNode == 0 && erotus.Length() < 1f) idle = true;
                }
                if (MovetoNode < 0) MovetoNode = 0;
            }
        }
        /// <summary>
        /// Fills nextX/nextY by following parent links from the target node back to the start.
        /// </summary>
        private void ShortestPath()
        {
            // A tile is stored at most once per search, so the first coordinate match is that
            // tile's node; with no match sh keeps its previous value.
            for (int i = 0; i < id; i++)
            {
                if (NodeX[i] == TargetX && NodeY[i] == TargetY)
                {
                    sh = i;
                    break;
                }


            }

            nextX[0] = NodeX[sh];
            nextY[0] = NodeY[sh];

            // Each step finds the node holding the current node's parent tile. Example: start S,
            // then A, B and target T gives T, B, A, S in slots 0 to 3, shMax 3, and walking begins
            // at slot 2, A.
            for (int c = 1; c < 1000; c++)
            {
                for (int j = 0; j < id; j++)
                {
                    if (NodeX[j] == NodeParentX[sh] && NodeY[j] == NodeParentY[sh])
                    {
                        sh = j;
                        break;

                    }
                }

                nextX[c] = NodeX[sh];
                nextY[c] = NodeY[sh];

                // Stops at the start tile, or when a lookup repeats the previous tile, which
                // happens at the start node since it is its own parent; at most 999 steps are
                // traced.
                if ((nextX[c] == StartX && nextY[c] == StartY) || (nextX[c] == nextX[c - 1] && nextY[c] == nextY[c - 1]))
                {
                   shMax = c;
                   break;
                }


            }
        }

        /// <summary>
        /// Debug overlay: search state as text above the map, each stored node's F at its tile,
        /// yellow if open and light green if closed, waypoints in red and the tile being expanded
        /// in pink.
        /// </summary>
        public void Draw(SpriteBatch spritebatch,SpriteFont arial)
        {


            spritebatch.DrawString(arial, "X:" + LocX + " Y:" + LocY + " TargetX:" + TargetX + "TargetY:" + TargetY + " id:" + id + " sama:" + sama + " min2:" + min2 + " shMax:" + shMax + " min:" + min, new Vector2(200, -50), Color.White);
            spritebatch.DrawString(arial, "PlaerX2:" + PlayerX2 + " PlayerY2:" + PlayerY2 + " MovetoNode:" + MovetoNode +" pathnotfound:"+pathnotfound, new Vector2(0, -25), Color.White);

            for (int i = 0; i < id; i++)
            {
                if (listassa[NodeY[i], NodeX[i]]) spritebatch.DrawString(arial, "X" + NodeF[i], new Vector2(NodeX[i] * 32, NodeY[i] * 32), Color.Yellow);
                if (closedlist[NodeY[i], NodeX[i]]) spritebatch.DrawString(arial, "X" + NodeF[i], new Vector2(NodeX[i] * 32, NodeY[i] * 32), Color.LightGreen);

            }

            for (int i = 0; i < id; i++)
            {

                // Runs up to id over the waypoint slots, so unused slots, which hold zero, are
                // drawn at the top-left tile.
                spritebatch.DrawString(arial, "X", new Vector2(nextX[i] * 32, nextY[i] * 32), Color.Red);
            }

            spritebatch.DrawString(arial, "X", new Vector2(LocX * 32, LocY * 32), Color.Pink);

        }


    }
}
